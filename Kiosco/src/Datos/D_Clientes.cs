/*
 * Reads and writes the clientes table through D_Entidades. Each call passes either an E_Cliente or
 * an anonymous object whose properties supply the @ parameters.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla clientes.
    /// </summary>
    public class D_Clientes
    {
        public E_Clientes GetFirst()
        {
            // limit 1 returns at most the client with the lowest Id.
            return D_Entidades.Consultar<E_Clientes, E_Cliente>("select * from clientes order by Id limit 1", null);
        }

        public E_Clientes GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Clientes, E_Cliente>("select * from clientes where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Cliente item)
        {
            // Thirteen columns are written from item. Any the caller leaves unset go in with
            // whatever the entity holds, and the trailing select last_insert_rowid() gives the
            // returned Id.
            string sql = @"insert into clientes (Nombre, NombreComercial, RazonSocial, Cuit, Direccion, ProvinciaId, LocalidadId, CondicionIva, ListaPrecioId, CreditoMaximo, Estado, PermiteBonificacion, ObraSocialId)
                values (@Nombre, @NombreComercial, @RazonSocial, @Cuit, @Direccion, @ProvinciaId, @LocalidadId, @CondicionIva, @ListaPrecioId, @CreditoMaximo, @Estado, @PermiteBonificacion, @ObraSocialId);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Cliente item)
        {
            // Rewrites the same thirteen columns for the row with item.Id, so a partly filled item
            // overwrites stored data.
            string sql = @"update clientes set Nombre = @Nombre, NombreComercial = @NombreComercial, RazonSocial = @RazonSocial, Cuit = @Cuit, Direccion = @Direccion, ProvinciaId = @ProvinciaId, LocalidadId = @LocalidadId, CondicionIva = @CondicionIva, ListaPrecioId = @ListaPrecioId, CreditoMaximo = @CreditoMaximo, Estado = @Estado, PermiteBonificacion = @PermiteBonificacion, ObraSocialId = @ObraSocialId
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from clientes where Id = @Id", new { Id = id });
        }
    }
}
