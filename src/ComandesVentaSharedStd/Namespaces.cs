// Namespaces of the orders' shared library that the plug-in's files import without using a type of them.
namespace MyApp.ComandesVentaSharedStd.Interfaces { }
namespace MyApp.ComandesVentaSharedStd.Infrastructure.ProxyHeaders { }
