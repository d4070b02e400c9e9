/*
 * Binds file containers to a GenericBinaryFormatter; every FileContainer this policy creates
 * shares the single formatter built in the constructor.
 */
using Intuit.Dalvevik.Wte.Kernel.Persistence;
using Intuit.Dalvevik.Wte.Kernel.Persistence.Data;
using Intuit.Dalvevik.Map.SerializationEx;


namespace Intuit.Dalvevik.Wte.Kernel.Logic.Persistence.Container
{
    public class BinaryFilePersistencePolicy : PersistencePolicy
    {
        public BinaryFilePersistencePolicy()
        {
            myFormatter = new GenericBinaryFormatter();
            Name = "BinaryFilePersistencePolicy";
            PolicyType = ContainerType.File;
        }

        public override IPersistenceContainer CreateNewContainer(ContainerContext context)
        {
            // A null context yields null rather than an exception, so callers must check the
            // result.
            if (null == context)
            {
                return null;
            }

            return new FileContainer(context, myFormatter);
        }
    }
}
