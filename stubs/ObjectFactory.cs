// Stand-in for StructureMap 2.x's static ObjectFactory, which NuGet does not serve: a static facade
// over the served StructureMap 4.7.1 Container. Only the members the program calls are here.
using System;

namespace StructureMap
{
    public static class ObjectFactory
    {
        private static IContainer _container = new Container();

        /// <summary>Replaces the registrations with the given ones (the program's start calls this).</summary>
        public static void Initialize(Action<ConfigurationExpression> action)
        {
            _container = new Container(action);
        }

        public static T GetInstance<T>()
        {
            return _container.GetInstance<T>();
        }
    }
}
