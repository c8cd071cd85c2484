using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace AlvoVo
{
    /// <summary>
    /// Tela inicial: lista as entregas em aberto; tocar numa abre a entrega, e o botão abre as
    /// configurações.
    /// </summary>
    [Activity(Label = "AlvoVo", MainLauncher = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Principal : Activity
    {
        private ListView lentregas;
        private Button bconfiguracoes;

        private IList<pendentesrow> lista;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Principal);

            lentregas = FindViewById<ListView>(Resource.Id.lentregas);
            lentregas.ItemClick += (s, e) => { AbrirEntrega(e.Position); };

            bconfiguracoes = FindViewById<Button>(Resource.Id.bconfiguracoes);
            bconfiguracoes.Click += (s, e) => { StartActivity(new Intent(this, typeof(ConfiguracaoAt))); };
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Cada vez que a tela volta para a frente, a lista mostra o que o banco tem agora.
            ListarEntregas();
        }

        /// <summary>
        /// Método para listar as entregas em aberto
        /// </summary>
        private void ListarEntregas()
        {
            // Uma conexão nova a cada vez, pois nas configurações o banco pode ter sido apagado e
            // criado de novo.
            BDados bd = new BDados();
            try
            {
                //Cria as tabelas que ainda não existem
                bd.CriarBancoDados();
                lista = new List<pendentesrow>();
                foreach (Entregas ent in bd.ListarEntregas(true))
                {
                    lista.Add(new pendentesrow { entrega = ent.entrega, nome = ent.nome, endereco = ent.endereco, telefone = ent.telefone });
                }
                lentregas.Adapter = new PendenteRowAdapter(this, lista);
            }
            catch (Exception error)
            {
                Toast.MakeText(this, error.Message, ToastLength.Long).Show();
            }
            finally
            {
                if (bd.con != null) bd.con.Close();
            }
        }

        private void AbrirEntrega(int posicao)
        {
            // A tela da entrega lê a entrega escolhida de publico.puComanda
            publico.puComanda = lista[posicao].entrega;
            StartActivity(new Intent(this, typeof(Entrega)));
        }
    }
}
