/*
 * Binds entregadorrow items (a courier id and name) to rows inflated from LinhaEntregadores,
 * reusing the recycled view when one is given.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;


namespace AlvoVo
{
    public class EntregadorAdapter : BaseAdapter<entregadorrow>
    {
        private readonly IList<entregadorrow> _items;
        private readonly Context _context;

        public EntregadorAdapter(Context context, IList<entregadorrow> items)
        {
            _items = items;
            _context = context;
        }

        /// <summary>
        /// Position doubles as the row id; the entregadorrow id is shown but is not used as the
        /// adapter id.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            entregadorrow it = _items[position];
            View view = convertView;
            if (view == null)
            {
                LayoutInflater inflater = LayoutInflater.FromContext(_context);
                view = inflater.Inflate(Resource.Layout.LinhaEntregadores, parent, false);
            }
            // Three-digit padding, so id 5 shows "005".
            view.FindViewById<TextView>(Resource.Id.tcodigo).Text = it.id.ToString("000");
            view.FindViewById<TextView>(Resource.Id.tnome).Text = it.nome.Trim();
            return view;
        }

        public override int Count
        {
            get
            {
                try
                {
                    // A null item list falls into the catch and counts as zero rows.
                    return _items.Count;
                }
                catch (Exception erro)
                {
                    System.Console.WriteLine(erro.Message);
                    return 0;
                }
            }
        }

        public override entregadorrow this[int position]
        {
            get { return _items[position]; }
        }
    }


}
