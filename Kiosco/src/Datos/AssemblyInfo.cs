using System.Runtime.CompilerServices;

// Las pruebas usan las clases internas, como N_CuentaCorrienteProveedores.
[assembly: InternalsVisibleTo("Kiosco.Tests")]
