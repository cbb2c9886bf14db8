/*
 * Message type with no fields, so it carries no data beyond its type.
 */
namespace Proto
{
    public class Proto80101401
    {
    }
}
