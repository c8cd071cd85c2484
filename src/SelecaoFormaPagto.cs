/*
 * Shows a fixed list of four payment methods and, when one is tapped, stores its description in
 * publico.puFormaP and closes the screen. That field is set to an empty string on creation, so
 * leaving without a choice leaves it empty.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Android.OS;
using AlvoVo;


namespace AlvoVo
{
    [Activity(Label = "Forma de Pagamento", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SelecaoFormaPagto : Activity
    {
        ListView lformasp;
        /// <summary>
        /// Kept as a field so the click handler can map a tapped position back to its item.
        /// </summary>
        IList<formapagtorow> lista;
        formapagtorow detalhe;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SelecaoFormaPagto);
            publico.puFormaP = "";
            lformasp = FindViewById<ListView>(Resource.Id.lformasp);
            try
            {
                
                // The order of items here is the order of positions the click handler receives, so
                // inserting or reordering entries shifts which description each row yields.
                lista = new List<formapagtorow>();
                detalhe = new formapagtorow();
                detalhe.descricao = "DINHEIRO";
                lista.Add(detalhe);
                detalhe = new formapagtorow();
                detalhe.descricao = "CARTAO CREDITO";
                lista.Add(detalhe);
                detalhe = new formapagtorow();
                detalhe.descricao = "CARTAO DEBITO";
                lista.Add(detalhe);
                detalhe = new formapagtorow();
                detalhe.descricao = "CHEQUE";
                lista.Add(detalhe);

                lformasp.Adapter = new FormasPagtoAdapter(this, lista);
                // e.Position indexes lista directly: tapping the second row (position 1) selects
                // "CARTAO CREDITO".
                lformasp.ItemClick += (s, e) => SelecionarForma(e.Position);
            }
            catch (Exception ee)
            {
                // If setup fails, the error message is shown and the screen stays open, possibly
                // with no list or click handler.
                Toast.MakeText(this, ee.Message, ToastLength.Long).Show();
                Toast.MakeText(this, ee.Message, ToastLength.Long).Show();
            }
        }
        void SelecionarForma(int posicao)
        {
                                
                    publico.puFormaP = lista[posicao].descricao.Trim();
                    System.GC.Collect();
                    // The choice is passed back only through publico.puFormaP, not through an
                    // activity result.
                    Finish();
            
        }
    }
}
