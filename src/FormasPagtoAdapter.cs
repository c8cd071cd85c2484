/*
 * Lists payment-form descriptions, one formapagtorow per row inflated from LinhaFormasPagto,
 * reusing a recycled row view when one is available.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;


namespace AlvoVo
{
    public class FormasPagtoAdapter : BaseAdapter<formapagtorow>
    {
        private readonly IList<formapagtorow> _items;
        private readonly Context _context;

        public FormasPagtoAdapter(Context context, IList<formapagtorow> items)
        {
            _items = items;
            _context = context;
        }

        /// <summary>
        /// Position is the id, so code that picks an entry must look it up through the indexer.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            formapagtorow it = _items[position];
            View view = convertView;
            if (view == null)
            {
                LayoutInflater inflater = LayoutInflater.FromContext(_context);
                view = inflater.Inflate(Resource.Layout.LinhaFormasPagto, parent, false);
            }
            // This is the only bound field, and surrounding spaces are trimmed before display.
            view.FindViewById<TextView>(Resource.Id.tpagamento).Text = it.descricao.Trim();
            return view;
        }

        public override int Count
        {
            get
            {
                try
                {
                    // A null list makes Count return 0 through the catch, giving an empty list
                    // rather than an error.
                    return _items.Count;
                }
                catch (Exception erro)
                {
                    System.Console.WriteLine(erro.Message);
                    return 0;
                }
            }
        }

        public override formapagtorow this[int position]
        {
            get { return _items[position]; }
        }
    }
}
