/*
 * Runs BDados against a real database file, with each test in its own personal folder. The
 * constructor opens a new BDados and creates the tables before any test runs. Deliveries are built
 * with TelasTestes.Nova and only their status flags are changed here. The asserts cover the return
 * values and the rows read back, sometimes through a second BDados instance.
 */
using System;
using System.Linq;
using Xunit;

namespace AlvoVo.Tests
{
    /// <summary>
    /// O BDados num arquivo de banco de verdade, na pasta pessoal de cada teste.
    /// </summary>
    public class BDadosTestes : Base
    {
        private readonly BDados bd;

        public BDadosTestes()
        {
            bd = new BDados();
            bd.CriarBancoDados();
        }

        /// <summary>
        /// Fails the calling test at once if the insert does not return true, so later asserts
        /// start from known rows.
        /// </summary>
        private void Incluir(long numero, string endereco, bool realizada = false, bool recusada = false)
        {
            Entregas ent = TelasTestes.Nova(numero, endereco);
            ent.realizada = realizada;
            ent.recusada = recusada;
            Assert.True(bd.IncluirEntrega(ent));
        }

        [Fact]
        public void IncluirEntregaRecusaNumeroRepetido()
        {
            Incluir(1, "Rua A");
            // A second delivery with number 1 must be refused, and the first row keeps its address
            // "Rua A" rather than "Rua B".
            Assert.False(bd.IncluirEntrega(TelasTestes.Nova(1, "Rua B")));
            Assert.Equal("Rua A", bd.LerEntrega(1).endereco);
        }

        [Fact]
        public void ListarEntregasTodasOuSoAsAbertasPorEndereco()
        {
            Incluir(1, "Rua C");
            Incluir(2, "Rua A");
            Incluir(3, "Rua B", realizada: true);
            Incluir(4, "Rua 0", recusada: true);
            Incluir(5, "Rua B");

            // The full list is sorted here because this test does not check the order BDados
            // returns it in.
            Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, bd.ListarEntregas().Select(e => e.entrega).OrderBy(n => n));
            // Open deliveries come ordered by address: Rua A (2), Rua B (5), Rua C (1). Numbers 3
            // (done) and 4 (refused) drop out, even though "Rua 0" would sort first.
            Assert.Equal(new long[] { 2, 5, 1 }, bd.ListarEntregas(true).Select(e => e.entrega));
        }

        [Fact]
        public void LerEntregaQueNaoExisteDaNull()
        {
            Incluir(1, "Rua A");
            // The date read back must equal the one Nova builds for the same arguments, so the
            // date survives the round trip.
            Assert.Equal(TelasTestes.Nova(1, "Rua A").data, bd.LerEntrega(1).data);
            Assert.Null(bd.LerEntrega(2));
        }

        [Fact]
        public void RegravarEntregaMudaASituacao()
        {
            Incluir(1, "Rua A");
            Entregas ent = bd.LerEntrega(1);
            ent.realizada = true;
            ent.formapagto = "DINHEIRO";
            Assert.True(bd.RegravarEntrega(ent));

            // The read goes through a separate BDados instance, so the values checked are the ones
            // the database file holds.
            Entregas gravada = new BDados().LerEntrega(1);
            Assert.True(gravada.realizada);
            Assert.False(gravada.recusada);
            Assert.Equal("DINHEIRO", gravada.formapagto);
        }

        [Fact]
        public void ApagarEntregasProcessadasDeixaSoAsAbertas()
        {
            Incluir(1, "Rua A", realizada: true);
            Incluir(2, "Rua B", recusada: true);
            Incluir(3, "Rua C");

            Assert.True(bd.ApagarEntregasProcessadas());
            Assert.Equal(new long[] { 3 }, bd.ListarEntregas().Select(e => e.entrega));
        }

        [Fact]
        public void UltimaTransmissaoEAMaisNovaOuNull()
        {
            Assert.Null(bd.UltimaTransmissao());
            // Rows are inserted at 10:00, 12:00 and 11:00, so the newest by hour ("ultima") is not
            // the last one inserted.
            DateTime hora = new DateTime(2026, 12, 13, 10, 0, 0);
            Assert.True(bd.IncluirTransmissao(new transmissoes { hora = hora, conteudo = "primeira" }));
            Assert.True(bd.IncluirTransmissao(new transmissoes { hora = hora.AddHours(2), conteudo = "ultima" }));
            Assert.True(bd.IncluirTransmissao(new transmissoes { hora = hora.AddHours(1), conteudo = "meio" }));

            Assert.Equal("ultima", bd.UltimaTransmissao().conteudo);
        }

        [Fact]
        public void ContadorEUltimoDaoOValorOuMenosUm()
        {
            Incluir(7, "Rua A");
            Incluir(9, "Rua B");

            Assert.Equal(2, bd.Contador("SELECT COUNT(*) FROM Entregas;"));
            Assert.Equal(9, bd.Ultimo("SELECT MAX(entrega) FROM Entregas;"));
            // A query on a table that does not exist must give -1 from both helpers instead of
            // throwing.
            Assert.Equal(-1, bd.Contador("SELECT COUNT(*) FROM Nenhuma;"));
            Assert.Equal(-1, bd.Ultimo("SELECT MAX(x) FROM Nenhuma;"));
        }

        [Fact]
        public void ApagarBDDuasVezesDeixaATabelaVaziaQueRecebeEntregas()
        {
            Incluir(1, "Rua A");
            // Drops and recreates twice, so dropping tables that were just recreated empty must
            // also succeed.
            for (int vez = 0; vez < 2; vez++)
            {
                Assert.True(bd.ApagarBD());
                Assert.True(bd.CriarBancoDados());
            }

            // Fresh instances see the emptied table and can insert into it. The original instance
            // then sees that single row.
            Assert.Empty(new BDados().ListarEntregas());
            Assert.True(new BDados().IncluirEntrega(TelasTestes.Nova(2, "Rua B")));
            Assert.Single(bd.ListarEntregas());
        }
    }
}
