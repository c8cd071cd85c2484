using System;
using System.Globalization;
using System.IO;
using Xunit;

// As telas, o publico e o substituto do Android guardam estado estático: um teste de cada vez
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlvoVo.Tests
{
    /// <summary>
    /// Cada teste ganha um HOME novo; o BDados guarda o banco na pasta pessoal, $HOME/Documents.
    /// </summary>
    public abstract class Base : IDisposable
    {
        protected readonly string pasta = Path.Combine(Path.GetTempPath(), "alvovo-" + Guid.NewGuid().ToString("N"));
        private readonly string home = Environment.GetEnvironmentVariable("HOME");

        protected Base()
        {
            Directory.CreateDirectory(Path.Combine(pasta, "Documents"));
            Environment.SetEnvironmentVariable("HOME", pasta);
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            publico.puComanda = 0;
            publico.puFormaP = "";
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HOME", home);
            Directory.Delete(pasta, true);
        }
    }
}
