// Namespaces of the orders' shared library that first-commit files import without using a type of them.
namespace MyApp.ComandesVentaSharedStd.Interfaces { }
namespace MyApp.ComandesVentaSharedStd.Infrastructure.ProxyHeaders { }
