/*
 * These tests drive the app's screens as a user would: Activity.Iniciar opens a screen,
 * Activity.Frente is the one in front, and Ver finds its views. PerformClick, PerformItemClick and
 * AlertDialog.Aberto.Tocar act on the screen, while Toast.Ultimo shows what it reported. Data goes
 * in through BDados, whose database lives under the per-test HOME set by Base, and
 * publico.puComanda selects which delivery the Entrega screen shows. Tests then check what the
 * screens display and what BDados reads back after the buttons are pressed. Frente, Aberto, Ultimo
 * and the publico fields are static, so each test relies on running alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using Xunit;

namespace AlvoVo.Tests
{
    /// <summary>
    /// As telas do app no substituto do Android, tocadas como um usuário faria.
    /// </summary>
    public class TelasTestes : Base
    {
        /// <summary>
        /// The first item has a padded description, a fractional quantity and details split by '#',
        /// which the screen must trim and join with " - "; the second item has empty details.
        /// </summary>
        private const string Itens = "<itens>"
            + "<item><produto>7</produto><qtde>1.5</qtde><total>12.50</total><descricao> PIZZA </descricao><detalhes>grande#sem cebola</detalhes></item>"
            + "<item><produto>12</produto><qtde>2</qtde><total>30</total><descricao>SUCO</descricao><detalhes></detalhes></item>"
            + "</itens>";

        /// <summary>
        /// The name is padded so screens can be checked for trimming, and dados defaults to the
        /// two-item list.
        /// </summary>
        internal static Entregas Nova(long numero, string endereco, string dados = Itens)
        {
            return new Entregas { entrega = numero, data = new DateTime(2026, 12, 13), hora = "12:00", nome = " Maria ", endereco = endereco,
                telefone = "11999990000", dados = dados, formapagto = "", valor = 42.5, obs = "" };
        }

        internal static T Ver<T>(int id) where T : View
        {
            // Searches only the screen in front; with no screen open Frente is null and the call
            // throws.
            return Activity.Frente.FindViewById<T>(id);
        }

        private static string Texto(View linha, int id)
        {
            return linha.FindViewById<TextView>(id).Text;
        }

        private static void Guardar(params Entregas[] entregas)
        {
            // The schema is created before inserting, and each insert is asserted so a failed
            // setup stops the test here rather than in a later check.
            BDados bd = new BDados();
            bd.CriarBancoDados();
            foreach (Entregas entrega in entregas) Assert.True(bd.IncluirEntrega(entrega));
        }

        private static void AbrirEntrega(Entregas entrega)
        {
            Guardar(entrega);
            // puComanda is set before the screen starts, so it loads this delivery.
            publico.puComanda = entrega.entrega;
            Activity.Iniciar(typeof(Entrega));
        }

        [Fact]
        public void ConfiguracoesGravadasAparecemAoAbrirDeNovo()
        {
            // Values with stray spaces are saved, and saving closes the screen. Reopening must
            // show them trimmed, which proves they were stored and read back.
            Activity.Iniciar(typeof(ConfiguracaoAt));
            Ver<EditText>(Resource.Id.eenderecoservidor).Text = "servidor.local ";
            Ver<EditText>(Resource.Id.ecodentregador).Text = "15";
            Ver<EditText>(Resource.Id.enomeentregador).Text = " Joao";
            Ver<Button>(Resource.Id.bgravarconfigs).PerformClick();
            Assert.Null(Activity.Frente);

            Activity.Iniciar(typeof(ConfiguracaoAt));
            Assert.Equal("servidor.local", Ver<EditText>(Resource.Id.eenderecoservidor).Text);
            Assert.Equal("15", Ver<EditText>(Resource.Id.ecodentregador).Text);
            Assert.Equal("Joao", Ver<EditText>(Resource.Id.enomeentregador).Text);
        }

        [Fact]
        public void CodigoDeEntregadorQueNaoENumeroNaoGravaNada()
        {
            Activity tela = Activity.Iniciar(typeof(ConfiguracaoAt));
            Ver<EditText>(Resource.Id.eenderecoservidor).Text = "nao.gravado";
            Ver<EditText>(Resource.Id.ecodentregador).Text = "abc";
            Ver<Button>(Resource.Id.bgravarconfigs).PerformClick();

            // A non-numeric code shows a toast, keeps the same screen open and stores nothing, not
            // even the valid server address.
            Assert.NotNull(Toast.Ultimo);
            Assert.Same(tela, Activity.Frente);
            Assert.NotEqual("nao.gravado", PreferenceManager.GetDefaultSharedPreferences(tela).GetString("endservidor", ""));
        }

        [Fact]
        public void ApagarBancoPerguntaAntesEApagaSoComSimMesmoDuasVezes()
        {
            Guardar(Nova(1, "Rua A"));
            Activity.Iniciar(typeof(ConfiguracaoAt));

            Ver<Button>(Resource.Id.bcriarbanco).PerformClick();
            // Answering no must keep the one saved delivery.
            AlertDialog.Aberto.Tocar(false);
            Assert.Single(new BDados().ListarEntregas());

            // Duas vezes na mesma visita: a segunda não pode deixar o banco sem a tabela
            for (int vez = 0; vez < 2; vez++)
            {
                Ver<Button>(Resource.Id.bcriarbanco).PerformClick();
                // Each yes answer must recreate the database and close the dialog.
                AlertDialog.Aberto.Tocar(true);
            }
            Assert.Null(AlertDialog.Aberto);
            // An empty list followed by a successful insert shows that the table exists again.
            Assert.Empty(new BDados().ListarEntregas());
            Assert.True(new BDados().IncluirEntrega(Nova(2, "Rua B")));
        }

        [Fact]
        public void EntregaMostraSeusDadosEOsItensDoXml()
        {
            AbrirEntrega(Nova(42, " Rua A "));

            // The number is padded to six digits, the name and address are trimmed, and the value
            // has two places.
            Assert.Equal("000042", Ver<TextView>(Resource.Id.tcomanda_cod).Text);
            Assert.Equal("Maria", Ver<TextView>(Resource.Id.tnome).Text);
            Assert.Equal("Rua A", Ver<TextView>(Resource.Id.tendereco).Text);
            Assert.Equal("42.50", Ver<TextView>(Resource.Id.tvalor).Text);
            ListView itens = Ver<ListView>(Resource.Id.listitens);
            Assert.Equal(2, itens.Adapter.Count);
            // Each row comes from the adapter with no view to reuse: product padded to four
            // digits, quantity with three places and total with two.
            View linha = itens.Adapter.GetView(0, null, itens);
            Assert.Equal("0007", Texto(linha, Resource.Id.tproduto));
            Assert.Equal("1.500", Texto(linha, Resource.Id.tqtde));
            Assert.Equal("12.50", Texto(linha, Resource.Id.tvalor));
            Assert.Equal("PIZZA", Texto(linha, Resource.Id.tdescricao));
            Assert.Equal("grande - sem cebola", Texto(linha, Resource.Id.tdetalhe));
            Assert.Equal("SUCO", Texto(itens.Adapter.GetView(1, null, itens), Resource.Id.tdescricao));
        }

        [Fact]
        public void RecusarGravaARecusaEFechaATela()
        {
            AbrirEntrega(Nova(42, "Rua A"));
            // Refusing closes the screen, sets operacaook and saves the delivery as refused but
            // not done.
            Ver<Button>(Resource.Id.brecusado).PerformClick();

            Assert.Null(Activity.Frente);
            Assert.True(publico.operacaook);
            Entregas gravada = new BDados().LerEntrega(42);
            Assert.True(gravada.recusada);
            Assert.False(gravada.realizada);
        }

        [Fact]
        public void EntregarComCartaoDebitoGravaAEntregaEAFormaDePagamento()
        {
            AbrirEntrega(Nova(42, "Rua A"));
            Ver<Button>(Resource.Id.bentregue).PerformClick();
            Assert.IsType<SelecaoFormaPagto>(Activity.Frente);
            // Position 2 is CARTAO DEBITO. Choosing it closes both screens and saves the delivery
            // as done with that payment form.
            Ver<ListView>(Resource.Id.lformasp).PerformItemClick(null, 2, 2);

            Assert.Null(Activity.Frente);
            Entregas gravada = new BDados().LerEntrega(42);
            Assert.True(gravada.realizada);
            Assert.Equal("CARTAO DEBITO", gravada.formapagto);
        }

        [Fact]
        public void VoltarDoPagamentoDeixaAEntregaAberta()
        {
            AbrirEntrega(Nova(42, "Rua A"));
            Ver<Button>(Resource.Id.bentregue).PerformClick();
            // Closing the payment screen without a choice returns to the delivery screen, and
            // nothing is saved.
            Activity.Frente.Finish();

            Assert.IsType<Entrega>(Activity.Frente);
            Entregas gravada = new BDados().LerEntrega(42);
            Assert.False(gravada.realizada || gravada.recusada);
        }

        [Fact]
        public void DadosQueNaoSaoXmlMostramToastESemItens()
        {
            // Dados that is not valid XML must not crash the screen: it shows a toast and the list
            // gets no adapter.
            AbrirEntrega(Nova(42, "Rua A", "<itens><item>"));

            Assert.NotNull(Toast.Ultimo);
            Assert.Null(Ver<ListView>(Resource.Id.listitens).Adapter);
        }

        [Fact]
        public void PagamentoListaAsQuatroFormasEOToqueEscolheUma()
        {
            Activity.Iniciar(typeof(SelecaoFormaPagto));
            ListView formas = Ver<ListView>(Resource.Id.lformasp);

            // Every row's text is read from the adapter. The order is fixed, and position 3 stores
            // CHEQUE in puFormaP.
            string[] textos = Enumerable.Range(0, formas.Adapter.Count).Select(i => Texto(formas.Adapter.GetView(i, null, formas), Resource.Id.tpagamento)).ToArray();
            Assert.Equal(new[] { "DINHEIRO", "CARTAO CREDITO", "CARTAO DEBITO", "CHEQUE" }, textos);
            formas.PerformItemClick(null, 3, 3);
            Assert.Equal("CHEQUE", publico.puFormaP);
        }

        [Fact]
        public void LinhaDeEntregaMostraOsFormatosEObsAusenteVazia()
        {
            // The time and name are padded and obs is null. The row must trim them, show "" for
            // the missing obs, pad the number to four digits and build the address as "street,
            // number - district".
            entregasrow linha = new entregasrow { entrega = 42, data = new DateTime(2026, 12, 13), hora = " 12:30 ", nome = " Maria ",
                endereco = "Rua A", numero = "10", bairro = "Centro", valor = 42.5, obs = null };
            // With no parent and no view to reuse, the adapter must inflate its own row.
            View view = new EntregaRowAdapter(Application.Context, new List<entregasrow> { linha }).GetView(0, null, null);

            Assert.Equal("0042", Texto(view, Resource.Id.tcomanda_cod));
            Assert.Equal("13/12/2026", Texto(view, Resource.Id.tdata));
            Assert.Equal("12:30", Texto(view, Resource.Id.tcomanda_data));
            Assert.Equal("Maria", Texto(view, Resource.Id.tnome));
            Assert.Equal("Rua A, 10 - Centro", Texto(view, Resource.Id.tendereco));
            Assert.Equal("42.50", Texto(view, Resource.Id.tvalor));
            Assert.Equal("", Texto(view, Resource.Id.tobs));
        }

        [Fact]
        public void LinhaDeEntregadorMostraCodigoENome()
        {
            entregadorrow linha = new entregadorrow { id = 5, nome = " Joao " };
            View view = new EntregadorAdapter(Application.Context, new List<entregadorrow> { linha }).GetView(0, null, null);

            // The id is padded to three digits and the name trimmed.
            Assert.Equal("005", Texto(view, Resource.Id.tcodigo));
            Assert.Equal("Joao", Texto(view, Resource.Id.tnome));
        }

        [Fact]
        public void InicioListaAsAbertasPorEnderecoEAEntregueSaiDaLista()
        {
            // Delivery 1 is on Rua B and delivery 2 on Rua A; ordering by address puts 2 first.
            Guardar(Nova(1, "Rua B"), Nova(2, "Rua A"));
            Activity inicio = Activity.Iniciar(typeof(Principal));
            ListView lista = Ver<ListView>(Resource.Id.lentregas);
            Assert.Equal(new[] { "0002", "0001" }, new[] { 0, 1 }.Select(i => Texto(lista.Adapter.GetView(i, null, lista), Resource.Id.tcomanda_cod)));

            // Tapping row 1 opens delivery 1, and paying it at position 0 returns to the same
            // start screen. That screen reloads the list, leaving only delivery 2.
            lista.PerformItemClick(null, 1, 1);
            Assert.Equal("000001", Ver<TextView>(Resource.Id.tcomanda_cod).Text);
            Ver<Button>(Resource.Id.bentregue).PerformClick();
            Ver<ListView>(Resource.Id.lformasp).PerformItemClick(null, 0, 0);

            Assert.Same(inicio, Activity.Frente);
            lista = Ver<ListView>(Resource.Id.lentregas);
            Assert.Equal(1, lista.Adapter.Count);
            Assert.Equal("Rua A", Texto(lista.Adapter.GetView(0, null, lista), Resource.Id.tendereco));
        }
    }
}
