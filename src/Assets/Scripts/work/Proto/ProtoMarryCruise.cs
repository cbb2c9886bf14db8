/*
 * Message data naming a role and a cruise type, read by MarryMediator.
 */
namespace Proto
{
    public class ProtoMarryCruise
    {
        public long role_id;
        public int type;
    }
}
