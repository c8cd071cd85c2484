/*
 * Binds pendentesrow entries to rows inflated from LinhaPendentes, showing each pending delivery's
 * number, phone, name and address and reusing a recycled view when one is passed in.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AlvoVo
{
    public class PendenteRowAdapter : BaseAdapter<pendentesrow>
    {
        private readonly IList<pendentesrow> _items;
        private readonly Context _context;

        public PendenteRowAdapter(Context context, IList<pendentesrow> items)
        {
            _items = items;
            _context = context;
        }

        /// <summary>
        /// Ids are positions, not delivery numbers; read entrega through the indexer to find the
        /// delivery.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            pendentesrow it = _items[position];
            View view = convertView;
            if (view == null)
            { 
                LayoutInflater inflater = LayoutInflater.FromContext(_context);
                view = inflater.Inflate(Resource.Layout.LinhaPendentes, parent, false);
            }
            // Padded to at least four digits, so 38 shows "0038"; longer numbers are not cut.
            view.FindViewById<TextView>(Resource.Id.tcomanda_cod).Text = it.entrega.ToString("0000");
            view.FindViewById<TextView>(Resource.Id.ttelefone).Text = it.telefone.Trim();
            view.FindViewById<TextView>(Resource.Id.tnome).Text = it.nome.Trim();
            view.FindViewById<TextView>(Resource.Id.tendereco).Text = it.endereco.Trim();
            return view;
        }

        public override int Count
        {
            get
            {
                try
                {
                    // A null list throws inside the try and Count returns 0, so the ListView stays
                    // empty.
                    return _items.Count;
                }
                catch (Exception erro)
                {
                    System.Console.WriteLine(erro.Message);
                    return 0;
                }
            }
        }

        public override pendentesrow this[int position]
        {
            get { return _items[position]; }
        }
    }
}
