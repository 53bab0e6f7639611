/*
 * Gets a context through OF (registered under the interface type, else built as the real type from
 * the parameter), then passes it to OF to make the manager.
 */
using System.Diagnostics;

namespace CyteTro.Core.Web
{
    public static class EFMF
    {
        [DebuggerStepThrough]
        public static MgrType GetManagerForCtx<MgrType,EFContextInterfaceType,EFContextRealType>
        (object paramForContext)

            where EFContextRealType:EFContextInterfaceType
        {
            var oCtx = OF.GetInstance<EFContextInterfaceType, EFContextRealType>(paramForContext);
            return OF.GetInstance<MgrType>(oCtx);
        }
    }
}
