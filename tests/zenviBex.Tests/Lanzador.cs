/*
 * Runs the launcher end to end and inspects what it leaves behind: the database version, the
 * catalogue executable's version and the last line of TRD.log. Iniciar is the shared entry point.
 * It finds the folder holding iniciar.sh, passes environment switches to the script, and fails the
 * test on a timeout or a non-zero exit. The host name passed in decides whether updates can be
 * downloaded. The last test drives Form2's private timer and click handler through reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MetroFramework;
using Xunit;

namespace zenviBex.Tests
{
    /// <summary>
    /// Corre iniciar.sh (mono TR.exe en una carpeta temporal, contra el sustituto de los servidores
    /// de actualización) y mira qué quedó en c:/Trama. Necesitan un DISPLAY: xvfb-run -a dotnet test.
    /// </summary>
    public class Lanzador
    {
        /// <summary>
        /// Walks up from the test binaries' folder to the one holding iniciar.sh and runs the
        /// script with bash, passing a new random folder as its argument. Each extra variable is
        /// split at =, so FECHABD= sets an empty value. Waits up to 300000 ms and requires exit
        /// code 0.
        /// </summary>
        static string Iniciar(string hostConexion, params string[] variables)
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            // Trimming the trailing slash makes GetDirectoryName return the parent rather than the
            // same folder.
            while (!File.Exists(Path.Combine(raiz, "iniciar.sh")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            string carpeta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            ProcessStartInfo inicio = new ProcessStartInfo("bash", "iniciar.sh " + carpeta);
            inicio.WorkingDirectory = raiz;
            inicio.UseShellExecute = false;
            inicio.EnvironmentVariables["HOST_CONEXION"] = hostConexion;
            foreach (string variable in variables)
                inicio.EnvironmentVariables[variable.Split('=')[0]] = variable.Split('=')[1];
            using (Process proceso = Process.Start(inicio))
            {
                Assert.True(proceso.WaitForExit(300000));
                Assert.Equal(0, proceso.ExitCode);
            }
            // Path of the c:/Trama folder that the script leaves under the random folder.
            return Path.Combine(carpeta, "c:", "Trama");
        }

        static int VersionDeLaBase(string trama)
        {
            // In an SQLite file header, bytes 60 to 63 hold the big-endian user_version, so byte
            // 63 is that version whenever it is below 256.
            return File.ReadAllBytes(Path.Combine(trama, "trbd.sqlite"))[63];
        }

        [Fact]
        public void ConConexionActualizaLaBaseYElCatalogo()
        {
            // Reaching the update-server substitute brings both the database and the catalogue to
            // version 2.
            string trama = Iniciar("localhost");

            Assert.Equal(2, VersionDeLaBase(trama));
            Assert.Equal("2.0.0.0", FileVersionInfo.GetVersionInfo(Path.Combine(trama, "TRD.exe")).FileVersion);
            Assert.Equal("started 2.0.0.0", File.ReadAllText(Path.Combine(trama, "TRD.log")).Trim());
        }

        [Fact]
        public void SinCatalogoNiFechaDeLaBaseBajaYAbreElCatalogo()
        {
            // Como en una máquina nueva, sin TRD.exe, y con un XML que no trae la fecha de la base.
            string trama = Iniciar("localhost", "SIN_CATALOGO=1", "FECHABD=");

            // The database stays at version 0, while the catalogue is still fetched and started at
            // 2.0.0.0.
            Assert.Equal(0, VersionDeLaBase(trama));
            Assert.Equal("started 2.0.0.0", File.ReadAllText(Path.Combine(trama, "TRD.log")).Trim());
        }

        [Fact]
        public void SinConexionAbreElCatalogoSinDescargar()
        {
            string trama = Iniciar("host.invalid");

            Assert.Equal(0, VersionDeLaBase(trama));
            Assert.False(File.Exists(Path.Combine(trama, "TR.zip")));
            Assert.False(File.Exists(Path.Combine(trama, "trbd2.zip")));
            Assert.Equal("started 1.0.0.0", File.ReadAllText(Path.Combine(trama, "TRD.log")).Trim());
        }

        [Fact]
        public void DescomprimeLoPendienteAlIniciar()
        {
            string trama = Iniciar("host.invalid");
            // Two levels up from c:/Trama is the random folder, which also holds the servidor
            // folder the zips are copied from.
            string carpeta = Path.GetDirectoryName(Path.GetDirectoryName(trama));
            File.Copy(Path.Combine(carpeta, "servidor", "TR.zip"), Path.Combine(trama, "TR.zip"));
            File.Copy(Path.Combine(carpeta, "servidor", "trbd2.zip"), Path.Combine(trama, "trbd2.zip"));

            // Second launch with both zips pending, run straight through mono in the same folder.
            ProcessStartInfo inicio = new ProcessStartInfo("mono", "TR.exe");
            inicio.WorkingDirectory = carpeta;
            inicio.UseShellExecute = false;
            inicio.EnvironmentVariables["LANG"] = "es_ES.UTF-8";
            using (Process proceso = Process.Start(inicio))
                Assert.True(proceso.WaitForExit(120000));
            string log = Path.Combine(trama, "TRD.log");
            // The first launch already wrote one log line; this waits up to 20 × 500 ms = 10 s for
            // a second one.
            for (int i = 0; i < 20 && File.ReadAllLines(log).Length < 2; i++)
                Thread.Sleep(500);

            string[] lineas = File.ReadAllLines(log);
            Assert.Equal("started 2.0.0.0", lineas[lineas.Length - 1]);
            Assert.Equal(2, VersionDeLaBase(trama));
            // Both zips are gone once unpacked.
            Assert.False(File.Exists(Path.Combine(trama, "TR.zip")));
            Assert.False(File.Exists(Path.Combine(trama, "trbd2.zip")));
        }

        [Fact]
        public void ElClicCambiaElColorYElTimerVuelveAPlata()
        {
            using (Form2 form = new Form2())
            {
                // timer2 is private, and OnTick and OnClick are protected, so the test reaches
                // them through reflection instead of raising real timer or mouse events.
                System.Windows.Forms.Timer timer2 = (System.Windows.Forms.Timer)typeof(Form2).GetField("timer2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                MethodInfo tick = typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo clic = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);

                // A tick first sets the style to Silver, which gives the click loop a known
                // starting colour.
                tick.Invoke(timer2, new object[] { EventArgs.Empty });
                Assert.Equal(MetroColorStyle.Silver, form.Style);
                // El color es al azar y puede repetirse: se hace clic hasta que cambie.
                for (int i = 0; i < 50 && form.Style == MetroColorStyle.Silver; i++)
                {
                    clic.Invoke(form, new object[] { EventArgs.Empty });
                    Thread.Sleep(20);
                }
                Assert.NotEqual(MetroColorStyle.Silver, form.Style);
                tick.Invoke(timer2, new object[] { EventArgs.Empty });
                Assert.Equal(MetroColorStyle.Silver, form.Style);
            }
        }
    }
}
