/*
 * Reads and writes the Cajas table and queries the CajaRegistro rows that open a box for a user.
 * Each call goes through D_Entidades, which opens its own connection and binds every public
 * property of the passed object as an @ parameter. A register counts as open while its FechaCierre
 * is still '01/01/1900', the value D_CajaMovimientos.AbreCaja writes; GetDisponibles, GetAbiertas
 * and GetNoAbiertas all filter on it.
 */
using System.Data;
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Cajas.
    /// </summary>
    public class D_Cajas
    {
        public E_Cajas GetAll()
        {
            return D_Entidades.Consultar<E_Cajas, E_Caja>("select * from Cajas order by Id", null);
        }

        public E_Cajas GetFirst()
        {
            // Gives a list with the box of lowest Id, or an empty list when Cajas has no rows.
            return D_Entidades.Consultar<E_Cajas, E_Caja>("select * from Cajas order by Id limit 1", null);
        }

        public E_Cajas GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Cajas, E_Caja>("select * from Cajas where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Caja item)
        {
            // The trailing select makes Ejecutar return the new rowid; all properties of item are
            // bound, but only Nombre and CajaCentral are used.
            string sql = @"insert into Cajas (Nombre, CajaCentral)
                values (@Nombre, @CajaCentral);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Caja item)
        {
            string sql = @"update Cajas set Nombre = @Nombre, CajaCentral = @CajaCentral
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Cajas where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Las otras cajas abiertas a las que se puede transferir desde el registro indicado; la caja
        /// central solo cuando se pide.
        /// </summary>
        public DataTable GetDisponibles(long CajaRegistroId, bool blnCajaCentral)
        {
            // The CajaRegistroId and UsuarioId columns are what D_CajaMovimientos.Transferir
            // searches when no destination register is given; the flag goes in as 1 or 0 so that
            // "@CajaCentral = 1" admits central boxes.
            string sql = @"select cr.Id as CajaRegistroId, cr.CajaId, c.Nombre, cr.UsuarioId, c.CajaCentral
                from CajaRegistro cr inner join Cajas c on c.Id = cr.CajaId
                where cr.FechaCierre = '01/01/1900' and cr.Id <> @CajaRegistroId and (c.CajaCentral = 0 or @CajaCentral = 1)
                order by c.Nombre";
            return D_Entidades.Tabla(sql, new { CajaRegistroId = CajaRegistroId, CajaCentral = blnCajaCentral ? 1 : 0 });
        }

        public int GetCajaId(int lngCajaRegistroid)
        {
            // With no register of that Id, Escalar yields null and Ejecutar returns 0.
            return D_Entidades.Ejecutar("select CajaId from CajaRegistro where Id = @Id", new { Id = lngCajaRegistroid });
        }

        public int GetusuarioId(int lngCajaRegistroid)
        {
            return D_Entidades.Ejecutar("select UsuarioId from CajaRegistro where Id = @Id", new { Id = lngCajaRegistroid });
        }

        /// <summary>
        /// Los registros abiertos del usuario, con el nombre de su caja.
        /// </summary>
        public DataTable GetAbiertas(int Usuarioid)
        {
            // Ordered by cr.Id, so the oldest opening comes first.
            string sql = @"select cr.Id as CajaRegistroId, cr.CajaId, c.Nombre, cr.FechaApertura
                from CajaRegistro cr inner join Cajas c on c.Id = cr.CajaId
                where cr.FechaCierre = '01/01/1900' and cr.UsuarioId = @UsuarioId order by cr.Id";
            return D_Entidades.Tabla(sql, new { UsuarioId = Usuarioid });
        }

        /// <summary>
        /// Las cajas que el usuario no tiene abiertas.
        /// </summary>
        public DataTable GetNoAbiertas(string Usuarioid)
        {
            string sql = @"select Id, Nombre from Cajas
                where Id not in (select CajaId from CajaRegistro where FechaCierre = '01/01/1900' and UsuarioId = @UsuarioId)
                order by Nombre";
            return D_Entidades.Tabla(sql, new { UsuarioId = Usuarioid });
        }
    }
}
