/*
 * Declares an empty public class that has no members and no behaviour.
 */
namespace MyApp.ComandesVentaFormStd.Plugin;

public class ComandaVentaStdPlugin {
}
