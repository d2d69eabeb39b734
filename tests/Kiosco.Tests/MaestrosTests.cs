/*
 * Runs one create, read, update and delete round for each master-data class. Each write is read
 * back through GetOne, GetFirst or GetAll, each of which returns a list. Add returns the new id
 * that GetOne and Delete take, and the set…Id methods are checked against that id.
 */
using Kiosco.Negocios;
using Xunit;

namespace Kiosco.Tests
{
    /// <summary>
    /// Un alta, lectura, modificación y baja por cada clase de datos maestros.
    /// </summary>
    public class MaestrosTests : BaseDePrueba
    {
        [Fact]
        public void Rubros()
        {
            N_Rubros rubros = new N_Rubros();
            int id = rubros.Add(new E_Rubro { Nombre = "Bebidas" });
            E_Rubro rubro = rubros.GetOne(id)[0];
            rubro.Nombre = "Gaseosas";
            rubros.Update(rubro);
            // The single category is at index 0 and already carries the new name.
            Assert.Equal("Gaseosas", rubros.GetAll()[0].Nombre);
            rubros.Delete(id);
            Assert.Empty(rubros.GetFirst());
        }

        [Fact]
        public void TiposIva()
        {
            N_TiposIva tipos = new N_TiposIva();
            int id = tipos.Add(new E_TipoIva { Nombre = "General", Porcentaje = 21 });
            E_TipoIva tipo = tipos.GetOne(id)[0];
            tipo.Porcentaje = 10.5;
            tipos.Update(tipo);
            Assert.Equal(10.5, tipos.GetFirst()[0].Porcentaje);
            tipos.Delete(id);
            // GetOne for a deleted id gives an empty list.
            Assert.Empty(tipos.GetOne(id));
        }

        [Fact]
        public void Especialidades()
        {
            N_Especialidades especialidades = new N_Especialidades();
            int id = especialidades.Add(new E_Especialidad { Nombre = "Clínica" });
            E_Especialidad especialidad = especialidades.GetFirst()[0];
            especialidad.Nombre = "Pediatría";
            especialidades.Update(especialidad);
            Assert.Equal("Pediatría", especialidades.GetOne(id)[0].Nombre);
            especialidades.Delete(id);
            Assert.Empty(especialidades.GetAll());
        }

        [Fact]
        public void Retenciones()
        {
            N_Retenciones retenciones = new N_Retenciones();
            retenciones.Add(new E_Retencion { Nombre = "Ganancias", Porcentaje = 2 });
            int id = retenciones.Add(new E_Retencion { Nombre = "IIBB", Porcentaje = 3 });
            // setRetencionId gives the id returned by the second Add.
            Assert.Equal(id, retenciones.setRetencionId());
            E_Retencion retencion = retenciones.GetOne(id)[0];
            retencion.Porcentaje = 3.5;
            retenciones.Update(retencion);
            // GetAll lists the updated retention second, after the first one added.
            Assert.Equal(3.5, retenciones.GetAll()[1].Porcentaje);
            retenciones.Delete(id);
            Assert.Single(retenciones.GetAll());
        }

        [Fact]
        public void Personal()
        {
            N_Personal personal = new N_Personal();
            int id = personal.Add(new E_Personal { Nombre = "Marta", Documento = "123" });
            Assert.Equal(id, personal.setPersonalId());
            E_Personal persona = personal.GetOne(id)[0];
            persona.Documento = "456";
            personal.Update(persona);
            Assert.Equal("456", personal.GetFirst()[0].Documento);
            personal.Delete(id);
            // With the table empty again, setPersonalId gives 0.
            Assert.Equal(0, personal.setPersonalId());
        }

        [Fact]
        public void Proveedores()
        {
            N_Proveedores proveedores = new N_Proveedores();
            int id = proveedores.Add(new E_Proveedor { Nombre = "Distribuidora", Cuit = "30-2" });
            // setProveedorId matches the id that Add just returned.
            Assert.Equal(id, proveedores.setProveedorId());
            E_Proveedor proveedor = proveedores.GetOne(id)[0];
            proveedor.Nombre = "Mayorista";
            proveedores.Update(proveedor);
            Assert.Equal("Mayorista", proveedores.GetAll()[0].Nombre);
            proveedores.Delete(id);
            Assert.Empty(proveedores.GetFirst());
        }
    }
}
