/*
 * Names two data-source kinds, SQL and Access, as enum values.
 */
namespace Kiosco.Negocios
{
    public enum TipoProveedorDatos
    {
        SQL,
        Access
    }
}
