/*
 * Shows the items decoded by Entrega.MontarListaItens, one itensrows per row inflated from
 * LinhaItens, with product code, quantity, total value, description and detail text.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AlvoVo
{
    public class ItemRowAdapter : BaseAdapter<itensrows>
    {
        private readonly IList<itensrows> _items;
        private readonly Context _context;

        public ItemRowAdapter(Context context, IList<itensrows> items)
        {
            _items = items;
            _context = context;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            itensrows it = _items[position];
            View view = convertView;
            if (view == null)
            { 
                LayoutInflater inflater = LayoutInflater.FromContext(_context);
                view = inflater.Inflate(Resource.Layout.LinhaItens, parent, false);
            }
            // The product code is padded to four digits, the quantity to three decimals and the
            // value to two, so 2 becomes "2.000" and 9.9 becomes "9.90".
            view.FindViewById<TextView>(Resource.Id.tproduto).Text = it.produto.ToString("0000");
            view.FindViewById<TextView>(Resource.Id.tqtde).Text = it.qtde.ToString("0.000");
            view.FindViewById<TextView>(Resource.Id.tvalor).Text = it.valor.ToString("0.00");
            view.FindViewById<TextView>(Resource.Id.tdescricao).Text = it.descricao.Trim();
            // Each # in the detail text becomes " - ", so "sem cebola#bem passado" shows as "sem
            // cebola - bem passado".
            view.FindViewById<TextView>(Resource.Id.tdetalhe).Text = it.detalhe.Replace("#"," - ").Trim();
            return view;
        }

        public override int Count
        {
            get
            {
                try
                {
                    // A null list counts as zero rows through the catch.
                    return _items.Count;
                }
                catch (Exception erro)
                {
                    System.Console.WriteLine(erro.Message);
                    return 0;
                }
            }
        }

        public override itensrows this[int position]
        {
            get { return _items[position]; }
        }
    }
}
