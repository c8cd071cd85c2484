/*
 * Each test exercises one group of publico's static helpers, pairing a normal result with the
 * input that makes the helper fail or fall back. Base gives every test its own temporary folder as
 * HOME, the invariant culture, and cleared puComanda and puFormaP, and files created here live
 * under pasta and are deleted with it. Several tests write shared static state such as
 * publico.erro, publico.parentdir and CultureInfo.CurrentCulture, so the assembly runs one test at
 * a time.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace AlvoVo.Tests
{
    /// <summary>
    /// As ferramentas de publico, cada grupo com o caso que falha quando a ferramenta quebra.
    /// </summary>
    public class PublicoTestes : Base
    {
        /// <summary>
        /// Writing and reading back must keep both the line break and the accented characters
        /// unchanged.
        /// </summary>
        [Fact]
        public void ArquivoGravadoELidoDeVoltaOuVazioComErro()
        {
            string nome = Path.Combine(pasta, "texto.txt");
            Assert.True(publico.GravaArquivo(nome, "linha 1\nação"));
            Assert.Equal("linha 1\nação", publico.LeArquivo(nome));

            // erro is cleared first so the NotEqual check proves that this missing-file read set
            // it, not something earlier.
            publico.erro = "";
            Assert.Equal("", publico.LeArquivo(Path.Combine(pasta, "nao.txt")));
            Assert.NotEqual("", publico.erro);
            // Writing into a folder that does not exist returns false instead of throwing.
            Assert.False(publico.GravaArquivo(Path.Combine(pasta, "nao", "existe.txt"), "x"));
        }

        [Fact]
        public void ArvoreDeDiretoriosAPartirDoPai()
        {
            // localapp sits three levels under pasta, and PegaParente must set parentdir to the
            // directory two levels up, pasta/a.
            publico.localapp = Path.Combine(pasta, "a", "b", "c");
            publico.PegaParente();
            Assert.Equal(Path.Combine(pasta, "a"), publico.parentdir);

            // CriarArvoreDir joins its four parts under parentdir, creates every level and returns
            // the full path.
            string arvore = publico.CriarArvoreDir("D", "1", "E", "2026");
            Assert.Equal(Path.Combine(publico.parentdir, "D", "1", "E", "2026"), arvore);
            Assert.True(Directory.Exists(arvore));

            // Um arquivo no lugar do diretório pai: nada pode ser criado
            publico.parentdir = Path.Combine(pasta, "arquivo");
            File.WriteAllText(publico.parentdir, "");
            // Appending "/sub" makes the parent path pass through a regular file, so creation
            // fails and the helper returns "" rather than throwing.
            publico.parentdir += "/sub";
            Assert.Equal("", publico.CriarArvoreDir("D", "1", "E", "2026"));
        }

        [Fact]
        public void CamposDoXmlPorNomeEIndice()
        {
            XmlDocument doc = new XmlDocument();
            // The document holds two nome elements: index 0 is the top-level one, index 1 is the
            // one inside grupo, and index 2 is past the end.
            doc.LoadXml("<lista><nome> Ana </nome><grupo><nome>Bia</nome></grupo></lista>");

            Assert.Equal("Bia", publico.RetCampoXML(ref doc, "nome", 1));
            Assert.Equal("", publico.RetCampoXML(ref doc, "nome", 2));
            // RetConteudoXML returns the element's outer XML, and an absent tag gives "".
            Assert.Equal("<nome>Bia</nome>", publico.RetConteudoXML(ref doc, "nome", 1));
            Assert.Equal("", publico.RetConteudoXML(ref doc, "outro", 0));
            // IsolaTag works on raw text, takes the first matching element and trims it, so " x "
            // becomes "x".
            Assert.Equal("x", publico.IsolaTag("b", "<a><b> x </b><b>y</b></a>"));
            Assert.Equal("", publico.IsolaTag("c", "<a><b>x</b></a>"));
        }

        [Fact]
        public void NumerosComoTexto()
        {
            // DoubleSQL rounds to the given places with a dot, so 3.25 with 0 places gives "3";
            // DoubleTxt falls back to "0.00" for text it cannot parse.
            Assert.Equal("3.50", publico.DoubleSQL(3.5, 2));
            Assert.Equal("3", publico.DoubleSQL(3.25, 0));
            Assert.Equal("2.5", publico.DoubleTxt("2.50", 1));
            Assert.Equal("0.00", publico.DoubleTxt("dois", 1));
            // Under pt-BR the decimal separator is a comma, yet DoubleSQL must still emit a dot
            // with no group separator and DoubleTxt must accept "1234,5".
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            Assert.Equal("1234.50", publico.DoubleSQL(1234.5, 2));
            Assert.Equal("1234.5", publico.DoubleTxt("1234,5", 1));
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            // Trailing zeros are not counted: "3.50" gives 1 and "3.00" gives 0. Foreach variables
            // cannot be passed by ref, so each value is copied into texto.
            foreach (var (valor, casas) in new[] { ("3.05", 2), ("3.50", 1), ("3.00", 0), ("1,250", 2), ("7", 0) })
            {
                string texto = valor;
                Assert.Equal(casas, publico.Decimais(ref texto));
            }

            // Format chooses by runtime type: double and float get two places, DateTime gives
            // day/month/year, int takes the pattern, bool its text, and a string falls through to
            // "".
            Assert.Equal("3.50", publico.Format((object)3.5));
            Assert.Equal("2.25", publico.Format((object)2.25f));
            Assert.Equal("13/12/2026", publico.Format((object)new DateTime(2026, 12, 13)));
            Assert.Equal("042", publico.Format((object)42, "000"));
            Assert.Equal("True", publico.Format((object)true));
            Assert.Equal("", publico.Format((object)"texto"));

            Assert.Equal(2.5f, publico.ToSingle("2.5"));
            // Non-numeric text throws FormatException instead of returning a default.
            Assert.Throws<FormatException>(() => publico.ToSingle("x"));
        }

        [Fact]
        public void VerificacoesELimpezaDeTexto()
        {
            // Spaces, slashes and hyphens count as numeric; a letter or null does not.
            Assert.True(publico.IsNumeric(" 1/2-3 "));
            Assert.False(publico.IsNumeric("12a"));
            Assert.False(publico.IsNumeric(null));

            // Eight digits become 4-4, ten become (2)4-4 after the space and dot are dropped, and
            // eleven become (2)5-4; text with letters or seven digits comes back unchanged.
            Assert.Equal("0123-4567", publico.FormataFone("01234567"));
            Assert.Equal("91234-5678", publico.FormataFone("91234-5678"));
            Assert.Equal("(11)3333-4444", publico.FormataFone("(11) 3333.4444"));
            Assert.Equal("(11)98765-4321", publico.FormataFone("11987654321"));
            Assert.Equal("11 9876 abcd", publico.FormataFone("11 9876 abcd"));
            Assert.Equal("1234567", publico.FormataFone("1234567"));

            // LimpaTexto strips accents, turns & into E and the ordinal signs into "o." and "a.",
            // while RemoverAcentos only strips accents. StrDup repeats only the first character.
            Assert.Equal("Acao E Cia, 1o. e 2a.", publico.LimpaTexto("Ação & Cia, 1º e 2ª"));
            Assert.Equal("Acao Sao Paulo", publico.RemoverAcentos("Ação São Paulo"));
            Assert.Equal("---", publico.StrDup(3, "-x"));
            Assert.Equal(new[] { "a", "b", "c" }, publico.Split("a;b,c", ";,"));
            Assert.Empty(publico.Split("a b", " "));
        }

        [Fact]
        public void Base64DeTextoEDeImagem()
        {
            // TextoTo64 must equal standard Base64 of the UTF-8 bytes, and TextoFrom64 returns ""
            // for text that is not Base64.
            string b64 = publico.TextoTo64("Olá, mundo");
            Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Olá, mundo")), b64);
            Assert.Equal("Olá, mundo", publico.TextoFrom64(b64));
            Assert.Equal("", publico.TextoFrom64("não é base64"));

            string especial = publico.TextoTo64("??>>~~");
            // The encoded form must be free of '+', '/' and '=', and DecodeBase64 must restore it
            // exactly.
            Assert.Matches("^[^+/=]*$", publico.EncodeBase64(especial));
            Assert.Equal(especial, publico.DecodeBase64(publico.EncodeBase64(especial)));

            // Only the size must survive the round trip; Base64 of plain text that is not an image
            // must decode to null.
            Bitmap imagem = new Bitmap(20, 10);
            string jpeg = publico.ImagemTo64(ref imagem);
            Bitmap volta = publico.B64ToImagem(jpeg);
            Assert.Equal(new Size(20, 10), volta.Size);
            Assert.Null(publico.B64ToImagem(publico.TextoTo64("não é imagem")));
        }

        [Fact]
        public void AlinhamentoParaImpressao()
        {
            // centrar trims first, then pads on the left by half the spare width: "ABC" in 10
            // leaves 7 spare, giving 3 spaces and no trailing padding. Longer text is cut to the
            // width.
            Assert.Equal("   ABC", publico.centrar(" ABC ", 10));
            Assert.Equal("ABCD", publico.centrar("ABCDEF", 4));
            Assert.Equal("AB   ", publico.esquerda("AB", 5));
            Assert.Equal("   12", publico.direita("12", 5));
            // When too long, direita keeps the rightmost characters.
            Assert.Equal("3456", publico.direita("123456", 4));
            // The left text starts the line and the right text ends it: 5 + 11 spaces + 4 = 20.
            // When both don't fit, the left text is cut to 12 - 5 - 1 = 6 characters.
            Assert.Equal("Total           9,90", publico.separa("Total", "9,90", 20));
            Assert.Equal("Descri 10,00", publico.separa("Descricao longa", "10,00", 12));
            // A right text longer than the line is cut to 6 - 1 - 1 = 4 characters, keeping its
            // start.
            Assert.Equal("A 1234", publico.separa("A", "123456789", 6));
        }

        [Fact]
        public void DigitosDeCnpjECpf()
        {
            // The last two of the fourteen CNPJ digits are replaced by check digits, and
            // CalcularCPF appends two to nine digits.
            Assert.Equal("11222333000181", publico.CalcularCNPJ("11222333000100"));
            Assert.Equal("11144477735", publico.CalcularCPF("111444777"));

            publico.erro = "";
            // Short input gives "" and leaves a message in erro.
            Assert.Equal("", publico.CalcularCNPJ("11222333"));
            Assert.NotEqual("", publico.erro);
            Assert.Equal("", publico.CalcularCPF("1114"));
        }

        [Fact]
        public void LinhasDoErroUmaPorQuadro()
        {
            Exception erro = Assert.ThrowsAny<Exception>(() => Lancar());
            string linhas = publico.LinhasErro(erro);

            // For each frame, LinhasErro must give a nonzero line number in parentheses and a
            // trailing space, so the pattern is repeated exactly FrameCount times.
            Assert.Matches(@"^(\([1-9][0-9]*\) ){" + new StackTrace(erro).FrameCount + "}$", linhas);
        }

        private static void Lancar()
        {
            throw new InvalidOperationException("teste");
        }
    }
}
