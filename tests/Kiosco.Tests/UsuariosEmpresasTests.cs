/*
 * Checks the login lookup in N_Usuarios, and the CUIT validation and seller mail lookup in
 * N_Empresas, starting from the company row the test database already holds.
 */
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    public class UsuariosEmpresasTests : BaseDePrueba
    {
        [Fact]
        public void VerificarAccesoConClaveBuenaYMala()
        {
            N_Usuarios usuarios = new N_Usuarios();
            int id = usuarios.Add(new E_Usuario { Nombre = "caja1", Password = "secreta" });

            // VerificarAcceso returns the user's id when name and password match, and 0 when the
            // password differs.
            Assert.Equal(id, usuarios.VerificarAcceso("caja1", "secreta"));
            Assert.Equal(0, usuarios.VerificarAcceso("caja1", "otra"));
        }

        [Fact]
        public void ValidarCuitYMailDelVendedor()
        {
            N_Empresas empresas = new N_Empresas();
            E_Empresa primera = empresas.GetFirst()[0];
            primera.Cuit = "30-111";
            primera.CodigoVendedor = "V7";
            primera.MailVendedor = "vendedor@example.com";
            empresas.Update(primera);
            // 0 because no other company holds this CUIT yet.
            Assert.Equal(0, empresas.Validar(primera));

            E_Empresa otra = new E_Empresa { Nombre = "Otra", Cuit = "30-111" };
            otra.Id = empresas.Add(otra);
            // 1 once a second company shares the CUIT.
            Assert.Equal(1, empresas.Validar(otra));

            Assert.Equal("vendedor@example.com", empresas.GetMailVendedor("V7"));
            // A seller code that no company has gives null.
            Assert.Null(empresas.GetMailVendedor("V8"));
        }
    }
}
