/*
 * Holds two private methods that each construct a proxy factory, one from LinFu.DynamicProxy and
 * one from NHibernate.ByteCode.LinFu.
 */
namespace ArmDll
{
   internal class linkToOtherDllClass
    {
        private void linkToLinFu()
        {
            LinFu.DynamicProxy.ProxyFactory fac = new LinFu.DynamicProxy.ProxyFactory();
        }

        private void linkToByteCodeLinFu()
        {
            NHibernate.ByteCode.LinFu.ProxyFactory fac = new NHibernate.ByteCode.LinFu.ProxyFactory();
        }
    }
}
