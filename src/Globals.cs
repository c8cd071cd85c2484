/*
 * Holds the app's shared state in static fields and provides general helpers that work on that
 * state or on plain strings. The helpers cover file reading and writing, building a folder tree
 * under the parent folder, reading XML elements, number, date and phone formatting, accent
 * removal, fixed-width text layout, Base64 conversion of text and images, CPF and CNPJ check
 * digits, and an Android alert dialog. Many helpers catch their own exceptions, write the message
 * to erro and return "", false, 0 or null, but several have no try block and throw. localapp must
 * be set and PegaParente called before CriarArvoreDir, which builds on parentdir.
 */
using Android.Bluetooth;
using Android.Content;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

namespace AlvoVo
{
    /// <summary>
    /// Every member is static, so all screens read and write the same single copy of these values
    /// for the life of the process.
    /// </summary>
    public static class publico
    {
        public static string arqselecionado = "";
        public static string caminho = "";
        public static string meusdocumentos;  // Caminho raiz para os dados...
        public static string localapp;  // Caminho raiz do diretório do APP
        public static string parentdir; // Caminho raiz do diretório pai
        public static string tipodir = "D";  // Tipo de conteúdo do diretório (D) DataPP (S) AppSetup
        public static string erro;  // Ultima mensagem de erro
        public static BluetoothDevice bdev = null;
        /// <summary>
        /// Holds the platform newline, the same value as crlf below.
        /// </summary>
        public static string vbCrLf = Environment.NewLine;
		public static long puFilial = 0;   // Código da filial do movimento
        public static string CS = "";    // Detalhe do movimento
        public static string modo = "I";    // Modo de atualização do cadastro analítico
        public static long selecionado = 0;    // Código selecionado no cadastro analílico
        public static long ultimainclusao = 0; // Último registro incluído
        public static string xmlimp = ""; // XML na importação
        public static string crlf = Environment.NewLine;
        // Pedido...
        public static DateTime puAgDta;  // Data do agendamento
        public static long puCli = 0;    // Código do cliente no pedido de venda/agendamento
        public static string puNCli = ""; // Nome do cliente
        public static string puId="";     // Id do pedido
        public static string puDesc = ""; // Descrição(cliente) do pedido
        public static long puProf = 0;    // Profissional
        public static string puNProf = ""; // Nome do Profissional
        public static long puProd = 0;    // Produto...
        public static string puNProd = "";  // Nome do Produto
        public static double puVProd = 0; // Preço...
        public static double puAProd = 0; // Acrescimo...
        public static long puComanda = 0; // Comanda
        public static string puFormaP = ""; // Forma de pagamento
        public static string puAgHra = ""; // Hora de agendamento

        public static bool operacaook = false;
        public static bool servidorok = false;

        // Registro de pedidos pendentes
        public static pendentesrow prauxiliar; // Referência a pendente utilizado nas alterações...
        // Fechamento
        public static bool puErroFat = false;
        public static double puVTotal = 0;
        public static double puVDin = 0;
        public static double puVCre = 0;
        public static double puVDeb = 0;
        public static double puVChq = 0;
        public static double puVVal = 0;
        public static double puVPrz = 0;
        public static double puVTro = 0;
        public static string puFatFin = "";
        public static string puFatNF = "";
        public static string puFatTp = "";
        public static string puFatCmds = "";
        /// <summary>
        /// Both installment lists are created once when the class loads and nothing here clears or
        /// replaces them, so their entries stay until some caller removes them.
        /// </summary>
        public static List<Parcela> puPrzPar = new List<Parcela>();
        public static List<Parcela> puChqPar = new List<Parcela>();

        public static long puSOper = 1;
        public static string puNOper = "Operador";
        public static string puUOper = "";
        // NFCe
        public static string puChvNFCe = "";
        public static string puProNFCe = "";
        public static string puAmbNFCe = "";
        public static string puXMLNFCe = "";

        public static string puFiltro = "";
        public static string DispSelecionado;
        public static bool puPedidoInc = false;
        public static bool puSelInc = false;

        public static long produtoPadrao = 0;
        public static long servicoPadrao = 0;

        // Lista pedidos pendentes
        public static int puLinhaSelecionada = 0;
        /// <summary>
        /// Starts as null, unlike the Parcela lists, so it must be assigned before use.
        /// </summary>
        public static List<string> pendentes;

        // Certificado Digital
        public static string certificado;
        public static string certsenha = "<senha-do-certificado>";

        // obstabela
        public static string puotabela = "";
        public static string puoid = "";
        public static string puodesc = "";
        // trag ultimo idaux incluido
        public static long idaux = 0;

        // Entregador
        public static string endservidor = "";
        public static long codentregador = 0;
        public static string nomeentregador = "";

        /// <summary>
        /// Goes two folders up from localapp; for example "/a/b/c" gives t = "/a/b" and parentdir =
        /// "/a". There is no try block, so a localapp near the root, where GetParent returns null,
        /// throws here.
        /// </summary>
        public static void PegaParente()
        {
            string t = Directory.GetParent(localapp).ToString();
            parentdir = Directory.GetParent(t).ToString();
        }

        /// <summary>
        /// A missing file and an unreadable file both return "" with erro set, but an empty file
        /// also returns "". erro is only written on failure and never cleared, so a stale message
        /// can remain after a successful read.
        /// </summary>
        public static string LeArquivo(string nome)
        {
            try
            {
                if (!File.Exists(nome))
                {
                    erro = "Arquivo não existe...";
                    return "";
                }
                return File.ReadAllText(nome);
            }
            catch (Exception ex)
            {
                erro = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Creates the file or overwrites it completely; returns false with erro set when the write
        /// throws.
        /// </summary>
        public static bool GravaArquivo(string nome, string conteudo)
        {
            try
            {
                File.WriteAllText(nome, conteudo);
            }
            catch (Exception ex)
            {
                erro = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds parentdir/tipo/empresa/modo/mref with the system's separator, creating each level
        /// that does not exist yet, and returns the full path. PegaParente must run first. On
        /// failure it returns "" with erro set, and any levels already created stay in place.
        /// </summary>
        public static string CriarArvoreDir(string tipo, string empresa, string modo, string mref)
        {
            string tretorno = "";
            try
            {
                // For example, with parentdir "/p" and the arguments "D", "1", "I", "A", the
                // levels built are "/p/D", "/p/D/1", "/p/D/1/I" and "/p/D/1/I/A".
                tretorno = parentdir + Path.DirectorySeparatorChar + tipo;
                if (!Directory.Exists(tretorno))
                {
                    Directory.CreateDirectory(tretorno);
                }
                // Cria empresa
                tretorno = tretorno + Path.DirectorySeparatorChar + empresa;
                if (!Directory.Exists(tretorno))
                {
                    Directory.CreateDirectory(tretorno);
                }
                // Cria modo
                tretorno = tretorno + Path.DirectorySeparatorChar + modo;
                if (!Directory.Exists(tretorno))
                {
                    Directory.CreateDirectory(tretorno);
                }
                // Cria referência
                tretorno = tretorno + Path.DirectorySeparatorChar + mref;
                if (!Directory.Exists(tretorno))
                {
                    Directory.CreateDirectory(tretorno);
                }
            }
            catch (Exception ex)
            {
                erro = ex.Message;
                return "";
            }
            return tretorno;
        }

        /// <summary>
        /// Finds elements with this tag name anywhere in the document and takes the zero-based
        /// indice-th match. When there are too few matches, Item returns null and reading InnerText
        /// throws, so the catch turns a missing element into "".
        /// </summary>
        public static string RetCampoXML(ref XmlDocument pdoc, string campo, int indice)
        {
            try
            {
                return pdoc.GetElementsByTagName(campo).Item(indice).InnerText.Trim();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Same lookup as RetCampoXML, but OuterXml keeps the element's own tag and attributes
        /// around its content.
        /// </summary>
        public static string RetConteudoXML(ref XmlDocument pdoc, string campo, int indice)
        {
            try
            {
                return pdoc.GetElementsByTagName(campo).Item(indice).OuterXml.Trim();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Produces a number with a dot as the decimal separator whatever the device culture.
        /// precisao 2 builds the mask "0.00", so 1234.567 becomes "1234.57", or "1234,57" in a
        /// comma culture before the Replace. The mask has no group separator, so the Replace only
        /// affects the decimal comma. With precisao 0 the mask "0." shows no decimals.
        /// </summary>
        public static string DoubleSQL(double valor, int precisao)
        {
            string tret = "";
            string mask = "0.";

            try
            {
                if (precisao > 0)
                {
                    mask += new String('0', precisao);
                }
                tret = valor.ToString(mask);
                tret = tret.Replace(',', '.');
                return tret;
            }
            catch (Exception)
            {

                // The fallback is "0.00" whatever precisao was requested.
                return "0.00";
            }
        }

        /// <summary>
        /// Like DoubleSQL, but it first parses valor with the current culture, so which character
        /// counts as the decimal separator in the input depends on device settings. Empty or
        /// non-numeric input throws inside the try and gives "0.00".
        /// </summary>
        public static string DoubleTxt(string valor, int precisao)
        {
            string tret = "";
            string mask = "0.";
            double pvalor = 0;
            try
            {
                pvalor = double.Parse(valor);
                if (precisao > 0)
                {
                    mask += new String('0', precisao);
                }
                tret = pvalor.ToString(mask);
                tret = tret.Replace(',', '.');
                return tret;
            }
            catch (Exception)
            {
                return "0.00";
            }
        }

        /// <summary>
        /// Tests characters only, not number syntax: any mix of digits and . , / - + passes. So
        /// "12/34" and "+-" return true, and so does an empty or all-blank string. It also clears
        /// erro at the start, so every caller of this method loses the previous error message.
        /// </summary>
        public static bool IsNumeric(string texto)
        {
            string numeros = "0123456789.,/-+";
            int i = 0, j = 0;
            string conteudo;
            bool aux;

            try
            {
                erro = "";
                conteudo = texto.Trim();
                // Each character is compared with every character of the allowed set, and the
                // first one not found ends the check with false.
                for (i = 0; i < conteudo.Length; i++)
                {
                    aux = false;
                    for (j = 0; j < numeros.Length; j++)
                    {
                        if (conteudo.Substring(i, 1) == numeros.Substring(j, 1))
                        {
                            aux = true;
                        }
                    }
                    if (aux == false)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                erro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Strips brackets, dashes, dots and spaces, then chooses a mask by the remaining length:
        /// 8, 9, 10 or 11 characters. For example, "(11) 98765-4321" becomes "11987654321", which
        /// has 11 characters and gives "(11)98765-4321". Any other length, a non-numeric result or
        /// a parse failure returns the input unchanged.
        /// </summary>
        public static string FormataFone(string texto)
        {
            try
            {

                string tret = texto.Trim();
                tret = tret.Replace("(", "");
                tret = tret.Replace(")", "");
                tret = tret.Replace("-", "");
                tret = tret.Replace(".", "");
                tret = tret.Replace(" ", "");

                if (!IsNumeric(tret))
                {
                    return texto;
                }
                if (tret.Length == 8)
                {
                    // double.Parse drops leading zeros, but each 0 placeholder in the mask pads
                    // them back, so "01234567" becomes "0123-4567".
                    tret = double.Parse(tret).ToString("0000-0000");
                    return tret;
                }
                if (tret.Length == 9)
                {
                    tret = double.Parse(tret).ToString("00000-0000");
                    return tret;
                }
                if (tret.Length == 10)
                {
                    tret = double.Parse(tret).ToString("(00)0000-0000");
                    return tret;
                }
                if (tret.Length == 11)
                {
                    tret = double.Parse(tret).ToString("(00)00000-0000");
                    return tret;
                }
                return texto;
            }
            catch (Exception ex)
            {
                erro = ex.Message;
                return texto;
            }
        }

        /// <summary>
        /// c and s are parallel strings of 47 characters each: the character at each index of c is
        /// replaced by the one at the same index of s. "&amp;" maps to "E", so "Ação &amp; Cia"
        /// becomes "Acao E Cia". Afterwards "1º" becomes "1o.".
        /// </summary>
        public static string LimpaTexto(string texto)
        {
            string c = "áÁàÀâÂãÃäÄéÉèÈêÊëËíÍìÌîÎïÏóÓòÒôÔõÕöÖúÚùÙûÛüÜçÇ&";
            string s = "aAaAaAaAaAeEeEeEeEiIiIiIiIoOoOoOoOoOuUuUuUuUcCE";
            string o = "º";
            string a = "ª";
            int i;
            string ct;
            try
            {
                ct = texto;
                for (i = 0; i < c.Length; i++)
                {
                    ct = ct.Replace(c.Substring(i, 1), s.Substring(i, 1));
                }
                ct = ct.Replace(o,"o.");
                ct = ct.Replace(a,"a.");
                return ct;
            }
            catch (Exception)
            {
                return texto;
            }
        }

        /// <summary>
        /// Gives one "(n) " entry per frame of the exception's stack trace, in the order the trace
        /// lists them, for example "(42) (17) ". A frame without line information reports 0, so it
        /// appears as "(0) ".
        /// </summary>
        public static string LinhasErro(Exception ex)
        {
            string cretorno = "";
            int i;

            try
            {
                StackTrace st = new StackTrace(ex, true);

                for (i = 0; i < st.FrameCount; i++)
                {
                    System.Diagnostics.StackFrame frame = st.GetFrame(i);
                    cretorno += "(" + frame.GetFileLineNumber().ToString("0") + ") ";
                }
                return cretorno;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// These typed overloads use the mask in the current culture and have no try block, so an
        /// invalid mask or culture problem reaches the caller.
        /// </summary>
        public static string Format(double valor, string mascara)
        {
            return valor.ToString(mascara);
        }
        public static string Format(float valor, string mascara)
        {
            return valor.ToString(mascara);
        }
        public static string Format(DateTime valor, string mascara)
        {
            return valor.ToString(mascara);
        }
        public static string Format(long valor, string mascara)
        {
            return valor.ToString(mascara);
        }
        public static string Format(int valor, string mascara)
        {
            return valor.ToString(mascara);
        }

        /// <summary>
        /// Counts the significant decimal digits after the first "." or, when there is none, the
        /// first ",". For example, "12.3400" gives aux2 = "3400"; the backward scan passes two
        /// zeros, stops at "4", keeps "34" and returns 2. "12.00" and input with no separator
        /// return 0. valor is never modified despite being passed by ref.
        /// </summary>
        public static int Decimais (ref string valor)
        {
            int posicao=0;
            int i;
            int te;
            string aux = "";
            string aux2 = "";

            try
            {
                posicao = valor.IndexOf(".");
                if (posicao == -1)
                {
                    posicao = valor.IndexOf(",");
                    if (posicao == -1)
                    {
                        return 0;
                    }
                }
                // posicao is zero-based and Mid is one-based, so adding 2 starts right after the
                // separator.
                aux2 = publico.Trim(publico.Mid(valor, posicao + 2, 0));
                aux = "";
                te = publico.Len(aux2);
                i = te;
                // Scans from the last character backward until it finds a non-zero digit. An empty
                // aux2, as in "12.", makes Mid throw, and the catch returns 0.
                do
                {
                    if (publico.Mid(aux2, i, 1) != "0")
                    {
                        aux += publico.Mid(aux2, 1, i);
                        break;
                    }

                    i--;
                } while (i > 0);
                aux = publico.Trim(aux);
                te = publico.Len(aux);
                return te;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Repeats only the first character of repetir. An empty repetir or a negative tamanho
        /// throws, and there is no catch here.
        /// </summary>
        public static string StrDup(int tamanho, string repetir)
        {
            char c = char.Parse(repetir.Substring(0, 1));
            return new string(c, tamanho);
        }

        /// <summary>
        /// StreamWriter defaults to UTF-8 without a byte-order mark, so the Base64 text encodes
        /// UTF-8 bytes. Failures go to the console, not to erro.
        /// </summary>
        public static string TextoTo64(string texto)
        {
            MemoryStream ms = new MemoryStream();
            StreamWriter sw = new StreamWriter(ms);
            try
            {
                sw.Write(texto);
                sw.Flush();
                byte[] b = ms.ToArray();
                return Convert.ToBase64String(b);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Reverses TextoTo64. StreamReader reads the decoded bytes as UTF-8 by default. Invalid
        /// Base64 raises a FormatException, which this method reports on the console, returning "".
        /// </summary>
        public static string TextoFrom64(string texto)
        {
            MemoryStream ms = new MemoryStream();
            StreamReader sr = new StreamReader(ms);
            try
            {
                byte[] b = Convert.FromBase64String(texto);
                ms = new MemoryStream(b);
                sr = new StreamReader(ms);
                return sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Does no encoding itself: it maps the Base64 characters + / = to . _ , so a Base64 text
        /// avoids those three characters. For example, "a+b/c=" becomes "a.b_c,". Standard Base64
        /// never contains ".", "_" or ",", so DecodeBase64 restores it exactly.
        /// </summary>
        public static string EncodeBase64(string texto)
        {
            string tret = texto;
            tret = tret.Replace('+', '.');
            tret = tret.Replace('/', '_');
            tret = tret.Replace('=', ',');
            return tret;
        }

        public static string DecodeBase64(string texto)
        {
            string tret = texto;
            tret = tret.Replace('.', '+');
            tret = tret.Replace('_', '/');
            tret = tret.Replace(',', '=');
            return tret;
        }

        /// <summary>
        /// Chooses a conversion from the runtime type name without the "System." prefix. A call
        /// with only one argument can bind only to this overload, even for a double. Types not
        /// listed, such as Int64, Decimal or String, return "". A null valor throws, because
        /// GetType runs outside any try. Values round-trip through ToString and Parse in the
        /// current culture. An empty mask becomes "0.00" for numbers with a fraction, "0" for
        /// integers and "dd/MM/yyyy" for dates.
        /// </summary>
        public static string Format(object valor, string mascara = "")
        {
            string tipo = "", tret = "";

            tipo = valor.GetType().FullName.Trim();
            tipo = tipo.Replace("System.", "");
            tret = "";
            switch (tipo)
            {
                case "Double":
                    if (mascara.Trim() == "") { mascara = "0.00"; }
                    tret = double.Parse(valor.ToString()).ToString(mascara);
                    break;
                case "Single":
                    if (mascara.Trim() == "") { mascara = "0.00"; }
                    tret = double.Parse(valor.ToString()).ToString(mascara);
                    break;
                case "DateTime":
                    if (mascara.Trim() == "") { mascara = "dd/MM/yyyy"; }
                    tret = DateTime.Parse(valor.ToString()).ToString(mascara);
                    break;
                case "Int32":
                    if (mascara.Trim() == "") { mascara = "0"; }
                    tret = long.Parse(valor.ToString()).ToString(mascara);
                    break;
                case "UInt32":
                    if (mascara.Trim() == "") { mascara = "0"; }
                    tret = long.Parse(valor.ToString()).ToString(mascara);
                    break;
                case "Int16":
                    if (mascara.Trim() == "") { mascara = "0"; }
                    tret = int.Parse(valor.ToString()).ToString(mascara);
                    break;
                case "Boolean":
                    tret = bool.Parse(valor.ToString()).ToString();
                    break;
            }

            return tret;
        }

        /// <summary>
        /// Trim, Len and Replace are thin wrappers over the string methods, so a null argument
        /// throws.
        /// </summary>
        public static string Trim(string texto)
        {
            return texto.Trim();
        }

        public static string IsolaTag(string nomeTag, string texto)
        {
            string tret;
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.LoadXml(texto);
                tret = doc.GetElementsByTagName(nomeTag).Item(0).InnerText.Trim();
            }
            catch (Exception)
            {
                tret = "";
            }
            return tret;
        }

        public static int Len(string texto)
        {
            return texto.Length;
        }

        public static string Replace(string texto, string original, string novo)
        {
            return texto.Replace(original, novo);
        }

        /// <summary>
        /// VB-style substring. inicio is 1-based. A tamanho of 0 takes everything to the end.
        /// Out-of-range values throw.
        /// </summary>
        public static string Mid(string texto, int inicio, int tamanho = 0)
        {
            if (tamanho == 0)
            {
                return texto.Substring(inicio - 1);

            }
            // For example, Mid("abcdef", 3) gives "cdef" and Mid("abcdef", 2, 3) gives "bcd".
            return texto.Substring(inicio - 1, tamanho);
        }

        /// <summary>
        /// A negative numero throws.
        /// </summary>
        public static string Space(int numero)
        {
            return new String(' ', numero);
        }

        /// <summary>
        /// Always encodes as JPEG, whatever the source format, so transparency is not kept. On
        /// failure it returns "" and sets erro with the method name as a prefix.
        /// </summary>
        public static string ImagemTo64(ref Bitmap pBM)
        {
            MemoryStream ms = new MemoryStream();

            try
            {
                pBM.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] b = ms.ToArray();
                return Convert.ToBase64String(b);
            }
            catch (Exception ex)
            {
                erro = "ImagemTo64: " + ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Returns null with erro set when the text is not valid Base64 or not a readable image.
        /// </summary>
        public static Bitmap B64ToImagem(string pB64)
        {
            try
            {
                byte[] b = Convert.FromBase64String(pB64);
                MemoryStream ms = new MemoryStream(b);
                return new Bitmap(ms);
            }
            catch (Exception ex)
            {
                erro = "B64ToImagem: " + ex.Message;
                return null;
            }

        }

        /// <summary>
        /// Each character of separador is a separate delimiter, so Split("a;b,c", ";,") gives "a",
        /// "b" and "c". A separador that is blank after trimming, including " ", returns an empty
        /// array instead of splitting.
        /// </summary>
        public static string[] Split(string texto, string separador = "")
        {
            if (separador.Trim() == "")
            {
                return new string[0];
            }
            return texto.Split(separador.ToCharArray());
        }

        /// <summary>
        /// Parses with the current culture and has no catch, so null or non-numeric input throws.
        /// </summary>
        public static float ToSingle(object objecto)
        {
            return float.Parse(objecto.ToString());
        }

        /// <summary>
        /// Trims, then pads on the left only with half the spare width, rounded down. For example,
        /// "ABC" in 10 columns gives o = 3 and "   ABC", 6 characters long. Text longer than
        /// colunas is cut from the right end. colunas 0 returns the whole trimmed text, because Mid
        /// treats a length of 0 as "to the end".
        /// </summary>
        public static string centrar(string texto, long colunas)
        {
            string c = Trim(texto);
            long i = colunas;
            long s = Len(c);

            if (s > i)
            {
                c = Mid(c, 1, (int)i);
                return c;
            }

            long o = (i - s) / 2;
            c = Space((int)o) + c;
            return c;
        }

        /// <summary>
        /// Pads on the right and cuts to colunas without trimming: "AB" in 5 gives "AB   ", and
        /// "ABCDEFG" in 5 gives "ABCDE". colunas 0 returns texto unchanged, because of Mid's
        /// length-0 rule.
        /// </summary>
        public static string esquerda(string texto, long colunas)
        {
            string c = texto + Space((int)colunas);

            c = Mid(c + Space((int)colunas), 1, (int)colunas);

            return c;
        }

        /// <summary>
        /// Right-aligns by putting colunas spaces before the trimmed text and keeping the last
        /// colunas characters. For example, "42" in 5: c is 7 long, s = 3, and the result is "
        /// 42". Longer text keeps its right end, so "ABCDEFG" in 3 gives "EFG".
        /// </summary>
        public static string direita(string texto, long colunas)
        {
            string c = Space((int)colunas) + Trim(texto);

            long i = Len(c);
            long s = i - colunas + 1;
            c = Mid(c, (int)s, (int)colunas);
            return c;
        }

        /// <summary>
        /// Puts texto1 at the left edge and texto2 at the right edge, with spaces between them to
        /// fill colunas. For example, "Total" and "9,90" in 20 leave o = 11. When they don't fit,
        /// the longer one is cut so that one space separates them: "ABCDEFGH" and "XY" in 8 give o
        /// = 5 and "ABCDE XY". On equal lengths texto2 is cut.
        /// </summary>
        public static string separa(string texto1, string texto2, long colunas)
        {
            string c = Trim(texto1);
            string d = Trim(texto2);

            long i = Len(c);
            long s = Len(d);
            long o = colunas - i - s;
            if (o <= 0)
            {
                if (i > s)
                {
                    // If the kept text leaves no room, o becomes 0 or less; 0 makes Mid return the
                    // whole string, and a negative value throws, since nothing here catches it.
                    o = colunas - s - 1;
                    c = Mid(c, 1, (int)o);
                }
                else
                {
                    o = colunas - i - 1;
                    d = Mid(d, 1, (int)o);
                }

                c = c + " " + d;
                return c;
            }

            c = c + Space((int)o) + d;

            return c;
        }

        /// <summary>
        /// Blank input is returned as is; null makes Trim throw, and the catch returns it
        /// unchanged.
        /// </summary>
        public static string RemoverAcentos(string pTexto)
        {
            string tret;

            try
            {
                if (Trim(pTexto) == "")
                {
                    return pTexto;
                }
                // No .NET, as páginas de código como a iso-8859-8 vêm deste provedor
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                // Converts the text to ISO-8859-8 bytes, so characters that code page lacks go
                // through that encoder's fallback. It then reads the bytes back as UTF-8, where
                // every byte below 0x80 comes back as the same ASCII character.
                byte[] b = Encoding.GetEncoding("iso-8859-8").GetBytes(pTexto);
                tret = Encoding.UTF8.GetString(b);

                return tret;
            }
            catch (Exception)
            {
                return pTexto;
            }
        }
        /// <summary>
        /// Takes the first 12 characters and appends two mod-11 check digits, returning 14 digits.
        /// Each digit is weighted by the matching digit in chave1 and then in chave2. A remainder
        /// below 2 gives 0; otherwise the check digit is 11 minus the remainder. For example,
        /// "112223330001" sums to 102, remainder 3, first digit 8; the second pass sums to 120,
        /// remainder 10, second digit 1; result "11222333000181". IsNumeric lets separators
        /// through, but "." or "/" among the first 12 characters makes int.Parse throw, so the
        /// input must be digits only.
        /// </summary>
        public static string CalcularCNPJ(string entrada)
        {
            string chave1 = "543298765432"; // Chave para 12 dígitos
            string chave2 = "6543298765432"; // Chave para 13 dígitos
            int i = 0, soma = 0, chave = 0, dig1 = 0, dig2 = 0, dig3 = 0, dig4 = 0;
            string texto1 = "";
            string texto2 = "";

            try
            {
                if (IsNumeric(entrada) == false || entrada.Trim().Length < 12)
                {
                    erro = "CNPJ: Valor de entrada inválido...";
                    return "";
                }
                texto1 = entrada.Trim();
                if (texto1.Length > 12)
                {
                    texto1 = texto1.Substring(0, 12);
                }
                // Primeiro dígito de verificação...
                texto2 = texto1.Trim();
                for (i = 0; i < 12; i++)
                {
                    chave = int.Parse(chave1.Substring(i, 1));
                    dig1 = int.Parse(texto1.Substring(i, 1));
                    soma += dig1 * chave;
                }
                dig2 = soma % 11;
                if (dig2 < 2)
                {
                    dig3 = 0;
                }
                else
                {
                    dig3 = 11 - dig2;
                }
                texto1 += dig3.ToString("0");
                texto2 += dig3.ToString("0");
                // Segundo dígito de verificação
                soma = 0;
                for (i = 0; i < 13; i++)
                {
                    chave = int.Parse(chave2.Substring(i, 1));
                    dig1 = int.Parse(texto1.Substring(i, 1));
                    soma += dig1 * chave;
                }
                dig2 = soma % 11;
                if (dig2 < 2)
                {
                    dig4 = 0;
                }
                else
                {
                    dig4 = 11 - dig2;
                }
                texto1 += dig4.ToString("0");
                texto2 += dig4.ToString("0");
                return texto2;
            }
            catch (Exception ex)
            {
                erro = "CNPJ: " + ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Same method as CalcularCNPJ for 9 digits, with weights 10 down to 2 and then 11 down to
        /// 2, returning 11 digits. For example, "111444777" sums to 162, remainder 8, first digit
        /// 3; the second pass sums to 204, remainder 6, second digit 5; result "11144477735".
        /// Digits after the ninth are ignored, so a full CPF can be passed and compared with the
        /// result.
        /// </summary>
        public static string CalcularCPF(string entrada)
        {
            int[] chave1 = { 10, 9, 8, 7, 6, 5, 4, 3, 2 }; // Chave para 9 dígitos
            int[] chave2 = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 }; // Chave para 10 dígitos
            int i = 0, dig1 = 0, dig2 = 0, soma = 0, chave = 0;
            string texto1 = "";
            string texto2 = "";

            try
            {
                if (IsNumeric(entrada) == false || entrada.Trim().Length < 9)
                {
                    erro = "CPF: Valor de entrada inválido...";
                    return "";
                }
                texto1 = entrada.Trim();
                if (texto1.Length > 9)
                {
                    texto1 = texto1.Substring(0, 9);
                }
                texto2 = texto1;
                // Primeiro dígito
                for (i = 0; i < 9; i++)
                {
                    dig2 = int.Parse(texto1.Substring(i, 1));
                    chave = chave1[i];
                    soma += dig2 * chave;
                }
                chave = soma % 11;
                if (chave < 2)
                {
                    dig1 = 0;
                }
                else
                {
                    dig1 = 11 - chave;
                }
                texto1 += dig1.ToString("0");
                texto2 += dig1.ToString("0");
                // Segundo dígito...
                soma = 0;
                for (i = 0; i < 10; i++)
                {
                    dig2 = int.Parse(texto1.Substring(i, 1));
                    chave = chave2[i];
                    soma += dig2 * chave;
                }
                chave = soma % 11;
                if (chave < 2)
                {
                    dig1 = 0;
                }
                else
                {
                    dig1 = 11 - chave;
                }
                texto1 += dig1.ToString("0");
                texto2 += dig1.ToString("0");
                return texto2;
            }
            catch (Exception ex)
            {
                erro = "CPF: " + ex.Message;
                return "";
            }
        }
        /// <summary>
        /// Show does not wait for the user, so this returns at once and the user's choice reaches
        /// the caller only through hok or hcancelar. A null handler leaves a button that just
        /// closes the dialog. Any failure is shown as a long Toast on the application context.
        /// </summary>
        public static void Dialogo(Context contexto, string titulo, string mensagem, string ok, string cancelar, EventHandler<DialogClickEventArgs> hok = null, EventHandler<DialogClickEventArgs> hcancelar = null)
        {
            try
            {
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(contexto);
                alert.SetTitle(titulo);
                alert.SetMessage(mensagem);
                alert.SetPositiveButton(ok, hok);
                alert.SetNegativeButton(cancelar, hcancelar);
                Android.App.AlertDialog dialog = alert.Create();
                dialog.Show();
            }
            catch (Exception ex)
            {
                Android.Widget.Toast.MakeText(Android.App.Application.Context, ex.Message, Android.Widget.ToastLength.Long).Show();
            }
        }
    }

    /// <summary>
    /// One installment, with its due date and amount, as stored in puPrzPar and puChqPar.
    /// </summary>
    public class Parcela
    {
        public DateTime vencto{get;set;}
        public double valor { get; set; }

        public Parcela()
        { }
    }

}
