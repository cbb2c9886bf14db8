/*
 * Pairs a name with the variable arguments passed after it, stored as given.
 */
namespace AssemblyCSharp
{
    public class ModuleParam
    {
        public string name;
        public object[] args;

        public ModuleParam(string name, params object[] args)
        {
            this.name = name;
            this.args = args;
        }
    }
}
