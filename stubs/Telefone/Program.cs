// O telefone: substituto simples do programa que hospeda o app num telefone Android. Abre a tela
// marcada MainLauncher e mostra a tela da frente; depois lê comandos, um por linha, e mostra a tela
// depois de cada um:
//   tap ID | type ID TEXTO | item ID N | yes | no | back
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Telefone
{
    public static class Program
    {
        public static int Main()
        {
            Type inicial = typeof(AlvoVo.Resource).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (!Executar(() => Activity.Iniciar(inicial))) return 1;
            Mostrar();
            string linha;
            while (Activity.Frente != null && (linha = Console.ReadLine()) != null)
            {
                string[] p = linha.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) continue;
                Console.WriteLine("> " + linha.Trim());
                if (!Executar(() => Comando(p))) return 1;
                Mostrar();
            }
            return 0;
        }

        private static void Comando(string[] p)
        {
            switch (p[0])
            {
                case "tap":
                    Achar<View>(p, 2)?.PerformClick();
                    break;
                case "type":
                    EditText campo = Achar<EditText>(p, 2);
                    if (campo != null) campo.Text = p.Length > 2 ? p[2] : "";
                    break;
                case "item":
                    ListView lista = Achar<ListView>(p, 3);
                    if (lista != null && int.TryParse(p[2], out int n) && n >= 0 && n < lista.Adapter?.Count) lista.PerformItemClick(null, n, n);
                    else if (lista != null) Console.WriteLine("a lista não tem a linha " + p[2]);
                    break;
                case "yes":
                case "no":
                    if (AlertDialog.Aberto != null) AlertDialog.Aberto.Tocar(p[0] == "yes");
                    else Console.WriteLine("não há diálogo aberto");
                    break;
                case "back":
                    // Back always finishes the front screen and leaves any dialog in
                    // AlertDialog.Aberto. On a phone, back first dismisses an open cancelable
                    // dialog.
                    Activity.Frente.Finish();
                    break;
                default:
                    Console.WriteLine("comandos: tap ID | type ID TEXTO | item ID N | yes | no | back");
                    break;
            }
        }

        private static T Achar<T>(string[] p, int partes) where T : View
        {
            Activity tela = Activity.Frente;
            T view = p.Length < partes ? null : tela.FindViewById<T>(tela.Resources.GetIdentifier(p[1], "id", null));
            if (view == null) Console.WriteLine("a tela não tem " + typeof(T).Name + " com esse id");
            return view;
        }

        // Uma exceção que o app não trata o fecha, como num telefone
        private static bool Executar(Action acao)
        {
            try
            {
                acao();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("O app parou: " + ex);
                return false;
            }
        }

        private static void Mostrar()
        {
            Activity tela = Activity.Frente;
            if (tela == null)
            {
                Console.WriteLine("(app fechado)");
                return;
            }
            Console.WriteLine("== " + tela.Title + " ==");
            if (tela.Conteudo != null) MostrarView(tela, tela.Conteudo);
            AlertDialog d = AlertDialog.Aberto;
            if (d != null) Console.WriteLine("[diálogo] " + d.Titulo + ": " + d.Mensagem + "  (yes) " + d.TextoSim + "  (no) " + d.TextoNao);
            if (Toast.Ultimo != null) Console.WriteLine("[toast] " + Toast.Ultimo);
            Toast.Ultimo = null;
            Console.WriteLine();
        }

        private static void MostrarView(Activity tela, View view)
        {
            string nome = view.Id == -1 ? null : tela.Resources.GetResourceEntryName(view.Id);
            if (view is ListView lista)
            {
                Console.WriteLine(nome + ":");
                for (int i = 0; i < (lista.Adapter?.Count ?? 0); i++)
                {
                    Console.WriteLine("  [" + i + "] " + string.Join(" | ", Textos(lista.Adapter.GetView(i, null, lista))));
                }
            }
            else if (view is ViewGroup grupo)
            {
                for (int i = 0; i < grupo.ChildCount; i++) MostrarView(tela, grupo.GetChildAt(i));
            }
            else if (nome != null && view is TextView texto)
            {
                Console.WriteLine(nome + ": " + texto.Text);
            }
        }

        private static IEnumerable<string> Textos(View view)
        {
            if (view is TextView texto) return new[] { texto.Text };
            ViewGroup grupo = view as ViewGroup;
            return Enumerable.Range(0, grupo?.ChildCount ?? 0).SelectMany(i => Textos(grupo.GetChildAt(i)));
        }
    }
}
