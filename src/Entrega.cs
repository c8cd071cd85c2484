/*
 * Shows one delivery, chosen by the shared publico.puComanda number, with its header fields and an
 * item list decoded from the XML in its dados column. Refusing the delivery writes it at once.
 * Marking it delivered first opens SelecaoFormaPagto and writes only after a payment form comes
 * back in publico.puFormaP. Either outcome resets puComanda to 0, sets publico.operacaook to true
 * and closes the screen; leaving any other way keeps operacaook false, as set in OnCreate.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Widget;
using Android.Views;
using System.Xml;

namespace AlvoVo
{
    [Activity(Label = "Entrega", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class Entrega : Activity
    {
        private BDados bd = new BDados();
        private ListView litens;
        private TextView tentrega;
        private TextView tnome;
        private TextView tendereco;
        private TextView tvalor;

        private Button bentregue;
        private Button brecusado;

        private IList<itensrows> lista;
        private itensrows detalhe;

        private Entregas entrega;

        private int i;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.TelaEntrega);
            publico.operacaook = false;
            tentrega   = FindViewById<TextView>(Resource.Id.tcomanda_cod);
            tnome = FindViewById<TextView>(Resource.Id.tnome);
            tendereco = FindViewById<TextView>(Resource.Id.tendereco);
            tvalor= FindViewById<TextView>(Resource.Id.tvalor);

            litens     = FindViewById<ListView>(Resource.Id.listitens);

            bentregue  = FindViewById<Button>(Resource.Id.bentregue);
            bentregue.Click += (s,e)=> {EntregaRealizada();};

            brecusado = FindViewById<Button>(Resource.Id.brecusado);
            brecusado.Click += (s, e) => { EntregaRecusada(); };

            // 0 means no delivery was chosen and the screen stays blank. A number with no stored
            // row gives null from LerEntrega and the same blank screen.
            if (publico.puComanda != 0)
            {
                entrega = bd.LerEntrega(publico.puComanda);
                if (entrega != null)
                {
                    // Pads the number to six digits, so 42 becomes "000042". valor shows two
                    // decimals, so 12.5 becomes "12.50" with the device's decimal separator.
                    tentrega.Text = entrega.entrega.ToString("000000");
                    tnome.Text    = entrega.nome.Trim();
                    tendereco.Text = entrega.endereco.Trim();
                    tvalor.Text = entrega.valor.ToString("0.00");
                    MontarListaItens(entrega.dados.Trim());
                }
            }
        }
        public void MontarListaItens(string dados)
        {
            XmlDocument arq = new XmlDocument(), arq2 = new XmlDocument();
            // With no resolver, external DTDs and entities referenced in the stored XML are not
            // fetched.
            arq.XmlResolver = null;
            arq2.XmlResolver = null;
            try
            {
                if (dados.Trim() == "") return;
                arq.LoadXml(dados);
                lista = new List<itensrows>();
                
                // Each item's outer XML is reloaded into arq2 so that the tag lookups below search
                // only that item. The expected children are produto, qtde, total, descricao and
                // detalhes; a missing one makes Item(0) null and aborts the whole list with a
                // toast.
                for (i = 0; i < arq.GetElementsByTagName("item").Count; i++)
                {
                    arq2.LoadXml(arq.GetElementsByTagName("item").Item(i).OuterXml);

                    detalhe = new itensrows();
                    detalhe.produto = Int64.Parse(arq2.GetElementsByTagName("produto").Item(0).InnerText);
                    // double.Parse follows the device culture, so the decimal separator in qtde
                    // and total must match it.
                    detalhe.qtde = double.Parse(arq2.GetElementsByTagName("qtde").Item(0).InnerText);
                    detalhe.valor = double.Parse(arq2.GetElementsByTagName("total").Item(0).InnerText);
                    detalhe.descricao = arq2.GetElementsByTagName("descricao").Item(0).InnerText.Trim();
                    detalhe.detalhe = arq2.GetElementsByTagName("detalhes").Item(0).InnerText.Trim();
                    lista.Add(detalhe);
                }


                ItemRowAdapter adapter = new ItemRowAdapter(this, lista);
                litens.Adapter = adapter;
            }
            catch (Exception e)
            {
                Toast.MakeText(this, e.Message, ToastLength.Long).Show();
                Toast.MakeText(this, e.Message, ToastLength.Long).Show();
            }
            
        }



        void EntregaRecusada()
        {
            // entrega is null when no delivery was loaded, and both buttons then do nothing.
            if (entrega == null) return;
            entrega.realizada  = false;
            entrega.formapagto = "";
            entrega.recusada   = true;
            bd.RegravarEntrega(entrega);
            publico.puComanda = 0;
            publico.operacaook = true;
            Finish();
        }
        void EntregaRealizada()
        {
            if (entrega == null) return;
            
            Intent telaSelFormaPagto = new Intent(this, typeof(SelecaoFormaPagto));
            // Request code 1 is the one OnActivityResult checks. The chosen form is read from
            // publico.puFormaP, not from the returned Intent.
            StartActivityForResult(telaSelFormaPagto, 1);
            
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == 1)
            {
                // resultCode is not checked. An empty puFormaP means no form was chosen, and the
                // delivery stays open on screen.
                if (publico.puFormaP.Trim() == "") return;
                entrega.realizada  = true;
                entrega.formapagto = publico.puFormaP.Trim();
                entrega.recusada   = false;
                bd.RegravarEntrega(entrega);
                publico.puComanda = 0;
                publico.operacaook = true;
                GC.Collect();
                Finish();
                return;
            }
        }
    }
}
