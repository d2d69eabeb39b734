/*
 * Reads and writes rows of the proveedores table through D_Entidades, each call on its own
 * connection. Result columns fill E_Proveedor properties by name, ignoring case, and a NULL column
 * keeps the property's default. On writes every public property of the item, Id included, goes in
 * as an @ parameter.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla proveedores.
    /// </summary>
    public class D_Proveedores
    {
        public E_Proveedores GetAll()
        {
            return D_Entidades.Consultar<E_Proveedores, E_Proveedor>("select * from proveedores order by Id", null);
        }

        public E_Proveedores GetFirst()
        {
            return D_Entidades.Consultar<E_Proveedores, E_Proveedor>("select * from proveedores order by Id limit 1", null);
        }

        public E_Proveedores GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Proveedores, E_Proveedor>("select * from proveedores where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Proveedor item)
        {
            string sql = @"insert into proveedores (Nombre, Cuit, Direccion)
                values (@Nombre, @Cuit, @Direccion);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Proveedor item)
        {
            string sql = @"update proveedores set Nombre = @Nombre, Cuit = @Cuit, Direccion = @Direccion
                where Id = @Id";
            // Ejecutar gives back 0 here because an update returns no row; an Id with no row
            // changes nothing and raises no error.
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from proveedores where Id = @Id", new { Id = id });
        }
    }
}
