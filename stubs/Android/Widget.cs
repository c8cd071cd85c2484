// Substituto simples do Android (o sistema do telefone que hospeda o app), escrito a partir do que
// o app chama: textos, campos, botões, listas com adapters e toasts. Não é o Android.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; } = "";
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ListView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public int Position { get; set; }
        }

        public BaseAdapter Adapter { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>
        /// O toque do usuário na linha position da lista.
        /// </summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
            return ItemClick != null;
        }
    }

    public enum ToastLength
    {
        Long = 1
    }

    public class Toast
    {
        /// <summary>
        /// O texto do último toast mostrado.
        /// </summary>
        public static string Ultimo { get; set; }

        private string texto;

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast { texto = text };
        }

        public void Show()
        {
            Ultimo = texto;
            Console.Error.WriteLine("Toast: " + texto);
        }
    }
}
