// Stand-in for NHibernate.ByteCode.LinFu (the old NHibernate proxy assembly, not served on NuGet):
// a proxy factory that hands on to NHibernate's own.
namespace NHibernate.ByteCode.LinFu
{
    public class ProxyFactory : NHibernate.Proxy.DefaultProxyFactory
    {
    }
}
