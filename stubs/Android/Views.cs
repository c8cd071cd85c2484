// Substituto simples do Android (o sistema do telefone que hospeda o app), escrito a partir do que
// o app chama: as views e o LayoutInflater, que monta as views dos layouts do próprio app. Não é o
// Android.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Android.Content;

namespace Android.Views
{
    public class View
    {
        /// <summary>
        /// -1 (NO_ID) quando a view não tem id.
        /// </summary>
        public int Id { get; set; } = -1;

        public event EventHandler Click;

        /// <summary>
        /// O toque do usuário na view.
        /// </summary>
        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// A view com esse id, nesta view ou abaixo dela, ou null quando não há, como num telefone.
        /// </summary>
        public T FindViewById<T>(int id) where T : View
        {
            return Procurar(id) as T;
        }

        internal virtual View Procurar(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> filhos = new List<View>();

        public int ChildCount
        {
            get { return filhos.Count; }
        }

        public View GetChildAt(int index)
        {
            return filhos[index];
        }

        public void AddView(View child)
        {
            filhos.Add(child);
        }

        internal override View Procurar(int id)
        {
            View achada = base.Procurar(id);
            for (int i = 0; achada == null && i < filhos.Count; i++) achada = filhos[i].Procurar(id);
            return achada;
        }
    }

    public class LayoutInflater
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private readonly Context contexto;

        private LayoutInflater(Context context)
        {
            contexto = context;
        }

        public static LayoutInflater FromContext(Context context)
        {
            return new LayoutInflater(context);
        }

        /// <summary>
        /// Monta as views do arquivo de layout do app com esse número.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = Montar(contexto.Resources.Layout(resource));
            if (root != null && attachToRoot) root.AddView(view);
            return view;
        }

        private View Montar(XElement elemento)
        {
            // Cada elemento vira o widget de mesmo nome; os demais (LinearLayout...) são ViewGroups
            Type tipo = typeof(View).Assembly.GetType("Android.Widget." + elemento.Name.LocalName) ?? typeof(ViewGroup);
            View view = (View)Activator.CreateInstance(tipo);
            string id = (string)elemento.Attribute(android + "id");
            if (id != null) view.Id = contexto.Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", null);
            if (view is Widget.TextView texto) texto.Text = (string)elemento.Attribute(android + "text") ?? "";
            if (view is ViewGroup grupo)
            {
                foreach (XElement filho in elemento.Elements()) grupo.AddView(Montar(filho));
            }
            return view;
        }
    }
}
