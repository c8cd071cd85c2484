/*
 * Binds a list of entregasrow objects to ListView rows inflated from LinhaEntregas, reusing a
 * recycled row view when the list passes one in. Each row shows the number, date, time, name, a
 * combined address line, the value and the note.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AlvoVo
{
    public class EntregaRowAdapter : BaseAdapter<entregasrow>
    {
        private readonly IList<entregasrow> _items;
        private readonly Context _context;

        public EntregaRowAdapter(Context context, IList<entregasrow> items)
        {
            _items = items;
            _context = context;
        }

        /// <summary>
        /// The row id is just the position, so ids change whenever the list order changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            entregasrow it = _items[position];
            View view = convertView;
            if (view == null)
            { 
                LayoutInflater inflater = LayoutInflater.FromContext(_context);
                view = inflater.Inflate(Resource.Layout.LinhaEntregas, parent, false);
            }
            // Zero-padded to at least four digits: 7 shows "0007", while 12345 keeps all five.
            view.FindViewById<TextView>(Resource.Id.tcomanda_cod).Text = it.entrega.ToString("0000");
            view.FindViewById<TextView>(Resource.Id.tdata).Text = it.data.ToString("dd/MM/yyyy");
            view.FindViewById<TextView>(Resource.Id.tcomanda_data).Text = it.hora.Trim();
            view.FindViewById<TextView>(Resource.Id.tnome).Text = it.nome.Trim();

            // Joins street, number and district, so "Rua A", "10" and "Centro" show as "Rua A, 10
            // - Centro".
            view.FindViewById<TextView>(Resource.Id.tendereco).Text = it.endereco.Trim()+", "+it.numero.Trim()+" - "+it.bairro.Trim();
            view.FindViewById<TextView>(Resource.Id.tvalor).Text = it.valor.ToString("0.00");

            // Only obs is guarded: a null note throws on Trim, and the catch shows empty text
            // instead.
            try
            {
                view.FindViewById<TextView>(Resource.Id.tobs).Text = it.obs.Trim();
            }
            catch (Exception)
            {
                view.FindViewById<TextView>(Resource.Id.tobs).Text = "";
            }
            return view;
        }

        public override int Count
        {
            get
            {
                try
                {
                    // A null list throws here and the catch reports zero rows, so the ListView
                    // shows nothing instead of failing.
                    return _items.Count;
                }
                catch (Exception erro)
                {
                    System.Console.WriteLine(erro.Message);
                    return 0;
                }
            }
        }

        public override entregasrow this[int position]
        {
            get { return _items[position]; }
        }
    }
}
