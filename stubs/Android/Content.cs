// Substituto simples do Android (o sistema do telefone que hospeda o app), escrito a partir do que
// o app chama: contexto, intents, preferências e os recursos do app. Não é o Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content
{
    public class Context
    {
        public Res.Resources Resources { get; } = new Res.Resources();
    }

    public class Intent
    {
        internal Type Tela { get; }

        /// <summary>
        /// The context is ignored and only the screen type is kept, while Android also records the
        /// calling package in the intent's component.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Tela = type;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        long GetLong(string key, long defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutLong(string key, long value);
        void Apply();
    }

    /// <summary>
    /// Preferências em memória: o que foi aplicado vale enquanto o processo roda.
    /// </summary>
    internal class Preferencias : ISharedPreferences
    {
        private readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public string GetString(string key, string defValue)
        {
            return valores.TryGetValue(key, out object v) ? (string)v : defValue;
        }

        public long GetLong(string key, long defValue)
        {
            return valores.TryGetValue(key, out object v) ? (long)v : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private class Editor : ISharedPreferencesEditor
        {
            private readonly Preferencias dono;
            private readonly Dictionary<string, object> mudancas = new Dictionary<string, object>();

            public Editor(Preferencias dono)
            {
                this.dono = dono;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                // A null value is stored as is, so GetString then returns null, whereas Android
                // treats putString with null as remove, and the default is returned.
                mudancas[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutLong(string key, long value)
            {
                mudancas[key] = value;
                return this;
            }

            public void Apply()
            {
                foreach (KeyValuePair<string, object> m in mudancas) dono.valores[m.Key] = m.Value;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Os recursos do app: a classe Resource que o atributo ResourceDesigner do app aponta, e os
    /// layouts que vão dentro do assembly do app.
    /// </summary>
    public class Resources
    {
        private static Type classe;

        private static Type Classe
        {
            get
            {
                if (classe != null) return classe;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    ResourceDesignerAttribute r = a.GetCustomAttribute<ResourceDesignerAttribute>();
                    if (r != null && r.IsApplication) return classe = a.GetType(r.FullName, true);
                }
                throw new InvalidOperationException("Nenhum assembly carregado tem a classe Resource do app");
            }
        }

        private static IEnumerable<FieldInfo> Campos(string defType)
        {
            Type tipo = Classe.GetNestedType(char.ToUpper(defType[0]) + defType.Substring(1));
            return tipo == null ? Enumerable.Empty<FieldInfo>() : tipo.GetFields();
        }

        /// <summary>
        /// O número do recurso pelo nome, ou 0 quando não há.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // defPackage is ignored and a qualified name such as "package:id/name" is not parsed,
            // unlike Android.
            FieldInfo campo = Campos(defType).FirstOrDefault(f => f.Name == name);
            return campo == null ? 0 : (int)campo.GetValue(null);
        }

        public string GetResourceEntryName(int resid)
        {
            FieldInfo campo = Campos("id").Concat(Campos("layout")).FirstOrDefault(f => (int)f.GetValue(null) == resid);
            // An unknown number throws ArgumentException here, while Android throws
            // Resources.NotFoundException.
            if (campo == null) throw new ArgumentException("Recurso não encontrado: " + resid);
            return campo.Name;
        }

        internal XElement Layout(int resid)
        {
            string nome = "layout/" + GetResourceEntryName(resid) + ".xml";
            using (Stream s = Classe.Assembly.GetManifestResourceStream(nome))
            {
                if (s == null) throw new FileNotFoundException("Layout não encontrado: " + nome);
                return XElement.Load(s);
            }
        }
    }
}
