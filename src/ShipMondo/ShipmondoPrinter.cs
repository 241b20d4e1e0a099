/*
 * Declares the public class ShipmondoPrinter, which has no members.
 */
namespace ShipMondo
{
    public class ShipmondoPrinter
    {
    }
}
