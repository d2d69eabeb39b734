using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace zenviBex.Tests
{
    /// <summary>
    /// Corre iniciar.sh (mono TR.exe en una carpeta temporal, contra el sustituto de los servidores
    /// de actualización) y mira qué quedó en c:/Trama. Necesitan un DISPLAY: xvfb-run -a dotnet test.
    /// </summary>
    public class Lanzador
    {
        static string Iniciar(string hostConexion)
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(raiz, "iniciar.sh")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            string carpeta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            ProcessStartInfo inicio = new ProcessStartInfo("bash", "iniciar.sh " + carpeta);
            inicio.WorkingDirectory = raiz;
            inicio.UseShellExecute = false;
            inicio.EnvironmentVariables["HOST_CONEXION"] = hostConexion;
            using (Process proceso = Process.Start(inicio))
            {
                Assert.True(proceso.WaitForExit(300000));
                Assert.Equal(0, proceso.ExitCode);
            }
            return Path.Combine(carpeta, "c:", "Trama");
        }

        static int VersionDeLaBase(string trama)
        {
            return File.ReadAllBytes(Path.Combine(trama, "trbd.sqlite"))[63];
        }

        [Fact]
        public void L2_ConConexionActualizaLaBaseYElCatalogo()
        {
            string trama = Iniciar("localhost");

            Assert.Equal(2, VersionDeLaBase(trama));
            Assert.Equal("2.0.0.0", FileVersionInfo.GetVersionInfo(Path.Combine(trama, "TRD.exe")).FileVersion);
            Assert.Equal("started 2.0.0.0", File.ReadAllText(Path.Combine(trama, "TRD.log")).Trim());
        }

        [Fact]
        public void L1_SinConexionAbreElCatalogoSinDescargar()
        {
            string trama = Iniciar("host.invalid");

            Assert.Equal(0, VersionDeLaBase(trama));
            Assert.False(File.Exists(Path.Combine(trama, "TR.zip")));
            Assert.False(File.Exists(Path.Combine(trama, "trbd2.zip")));
            Assert.Equal("started 1.0.0.0", File.ReadAllText(Path.Combine(trama, "TRD.log")).Trim());
        }
    }
}
