/*
 * Reads and writes the Empresa table through D_Entidades, including the columns VentasA through
 * VentasPedidosC. It also offers two lookups: Validar counts other companies with the same CUIT,
 * and GetMailVendedor finds a vendor's mail by code.
 */
using Kiosco.Negocios;

namespace Kiosco.Datos
{
    /// <summary>
    /// Lectura y grabación de la tabla Empresa.
    /// </summary>
    public class D_Empresas
    {
        public E_Empresas GetFirst()
        {
            return D_Entidades.Consultar<E_Empresas, E_Empresa>("select * from Empresa order by Id limit 1", null);
        }

        public E_Empresas GetOne(decimal id)
        {
            return D_Entidades.Consultar<E_Empresas, E_Empresa>("select * from Empresa where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Devuelve el Id del registro nuevo.
        /// </summary>
        public int Add(E_Empresa item)
        {
            // Seventeen columns are written, and the trailing select last_insert_rowid() gives the
            // Id that is returned.
            string sql = @"insert into Empresa (Nombre, Cuit, CondicionIva, CodigoVendedor, MailVendedor, VentasA, VentasB, VentasC, NC_A, NC_B, NC_C, ND_A, ND_B, ND_C, VentasPedidosA, VentasPedidosB, VentasPedidosC)
                values (@Nombre, @Cuit, @CondicionIva, @CodigoVendedor, @MailVendedor, @VentasA, @VentasB, @VentasC, @NC_A, @NC_B, @NC_C, @ND_A, @ND_B, @ND_C, @VentasPedidosA, @VentasPedidosB, @VentasPedidosC);
                select last_insert_rowid()";
            return D_Entidades.Ejecutar(sql, item);
        }

        public void Update(E_Empresa item)
        {
            // Rewrites all seventeen columns of the row with item.Id, the same set Add inserts, so
            // unset fields on item replace stored values.
            string sql = @"update Empresa set Nombre = @Nombre, Cuit = @Cuit, CondicionIva = @CondicionIva, CodigoVendedor = @CodigoVendedor, MailVendedor = @MailVendedor, VentasA = @VentasA, VentasB = @VentasB, VentasC = @VentasC, NC_A = @NC_A, NC_B = @NC_B, NC_C = @NC_C, ND_A = @ND_A, ND_B = @ND_B, ND_C = @ND_C, VentasPedidosA = @VentasPedidosA, VentasPedidosB = @VentasPedidosB, VentasPedidosC = @VentasPedidosC
                where Id = @Id";
            D_Entidades.Ejecutar(sql, item);
        }

        public void Delete(int id)
        {
            D_Entidades.Ejecutar("delete from Empresa where Id = @Id", new { Id = id });
        }

        /// <summary>
        /// Cuántas otras empresas tienen el mismo CUIT: 0 significa que es válido.
        /// </summary>
        public int Validar(E_Empresa oE)
        {
            // Id <> @Id leaves the company's own row out of the count. Editing Id 3 with its
            // unchanged CUIT counts 0, while an item whose Id matches no row and whose CUIT
            // already belongs to one company counts 1.
            return D_Entidades.Ejecutar("select count(*) from Empresa where Cuit = @Cuit and Id <> @Id", oE);
        }

        /// <summary>
        /// El mail del vendedor con ese código, o null si no hay.
        /// </summary>
        public string GetMailVendedor(string codigo)
        {
            // Only the MailVendedor column is read, and the vendor code is compared exactly with
            // =, not with like.
            return (string)D_Entidades.Escalar("select MailVendedor from Empresa where CodigoVendedor = @CodigoVendedor",
                new { CodigoVendedor = codigo });
        }
    }
}
