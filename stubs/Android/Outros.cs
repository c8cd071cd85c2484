// Substituto simples do Android (o sistema do telefone que hospeda o app), escrito a partir do que
// o app chama: Bundle, preferências, log, Bluetooth e o atributo da classe Resource. Não é o Android.
using System;
using Android.Content;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        private static readonly Preferencias padrao = new Preferencias();

        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return padrao;
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Info(string tag, string msg)
        {
            Console.Error.WriteLine("I/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Bluetooth
{
    public class BluetoothDevice
    {
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Marca, no assembly do app, a classe Resource com os números dos recursos.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}
