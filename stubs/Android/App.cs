// Substituto simples do Android (o sistema do telefone que hospeda o app), escrito a partir do que
// o app chama: as telas (Activity), o contexto do app e os diálogos. Não é o Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool MainLauncher { get; set; }
    }

    public enum Result
    {
        Canceled = 0
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    /// <summary>
    /// Uma tela. As telas abertas ficam numa pilha; a do topo é a que está na frente.
    /// </summary>
    public class Activity : Context
    {
        private static readonly List<Activity> telas = new List<Activity>();
        private Activity chamador;
        private int pedido = -1;

        /// <summary>
        /// A tela na frente, ou null quando o app está fechado.
        /// </summary>
        public static Activity Frente
        {
            get { return telas.Count == 0 ? null : telas[telas.Count - 1]; }
        }

        /// <summary>
        /// As views montadas por SetContentView.
        /// </summary>
        public View Conteudo { get; private set; }

        public string Title
        {
            get { return GetType().GetCustomAttribute<ActivityAttribute>()?.Label; }
        }

        /// <summary>
        /// Inicia o app nesta tela, como o ícone do telefone: fecha o que estava aberto antes. A pasta
        /// pessoal do app (SpecialFolder.Personal, aqui $HOME/Documents) existe sempre num telefone.
        /// </summary>
        public static Activity Iniciar(Type tela)
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            telas.Clear();
            AlertDialog.Aberto = null;
            Toast.Ultimo = null;
            return Abrir(tela, null, -1);
        }

        private static Activity Abrir(Type tela, Activity chamador, int pedido)
        {
            Activity nova = (Activity)Activator.CreateInstance(tela);
            nova.chamador = chamador;
            nova.pedido = pedido;
            telas.Add(nova);
            nova.OnCreate(null);
            if (Frente == nova) nova.OnResume();
            return nova;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public void SetContentView(int layoutResID)
        {
            Conteudo = LayoutInflater.FromContext(this).Inflate(layoutResID, null, false);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Conteudo?.FindViewById<T>(id);
        }

        public void StartActivity(Intent intent)
        {
            Abrir(intent.Tela, this, -1);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Abrir(intent.Tela, this, requestCode);
        }

        /// <summary>
        /// Fecha a tela; a de baixo recebe o resultado, se pediu um, e volta para a frente.
        /// </summary>
        public virtual void Finish()
        {
            if (!telas.Remove(this) || !telas.Contains(chamador)) return;
            if (pedido >= 0) chamador.OnActivityResult(pedido, Result.Canceled, null);
            if (Frente == chamador) chamador.OnResume();
        }
    }

    /// <summary>
    /// Diálogo de dois botões. Show o deixa aberto até que um dos botões seja tocado.
    /// </summary>
    public class AlertDialog
    {
        /// <summary>
        /// O diálogo aberto na tela, ou null.
        /// </summary>
        public static AlertDialog Aberto { get; internal set; }

        public string Titulo { get; private set; }
        public string Mensagem { get; private set; }
        public string TextoSim { get; private set; }
        public string TextoNao { get; private set; }
        private EventHandler<DialogClickEventArgs> sim, nao;

        public void Show()
        {
            Aberto = this;
        }

        /// <summary>
        /// O toque num dos botões: fecha o diálogo e chama o tratador do botão, se houver.
        /// </summary>
        public void Tocar(bool positivo)
        {
            Aberto = null;
            (positivo ? sim : nao)?.Invoke(this, new DialogClickEventArgs());
        }

        public class Builder
        {
            private readonly AlertDialog dialogo = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                dialogo.Titulo = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialogo.Mensagem = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialogo.TextoSim = text;
                dialogo.sim = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialogo.TextoNao = text;
                dialogo.nao = handler;
                return this;
            }

            public AlertDialog Create()
            {
                return dialogo;
            }
        }
    }
}
