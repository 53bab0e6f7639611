/*
 * Maps a requested type to a registered object shared process-wide; when a type has no
 * registration, each request instead builds a new object by reflection from the given constructor
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CyteTro.Core.Web
{
    public static class OF
    {
        private static Dictionary<Type, object> _objects = new Dictionary<Type, object>();

        public static bool ContainsInstance<T>() {
            return _objects.ContainsKey(typeof(T));
        }

        [DebuggerStepThrough]
        public static T GetInstance<T>(params object[] paramsForConstructor) {
            return GetInstance<T, T>(paramsForConstructor);
        }

        [DebuggerStepThrough]
        public static T GetInstance<T,RealType>(params object[] paramsForConstructor)
            where RealType:T
        {
            var oType = typeof(T);

            // Lookup is keyed by T, not RealType, so a registration under T overrides the RealType
            // choice; unregistered requests return a fresh, uncached object every call.
            if (!_objects.ContainsKey(oType)) {
                return (T)Activator.CreateInstance(typeof(RealType), paramsForConstructor);
            }
            
            return (T)_objects[oType];
        }

        public static void RegisterInstance(Type type, object instance) {
            // Removing first lets Add overwrite an existing registration, since Add throws on a
            // duplicate key.
            _objects.Remove(type);
            _objects.Add(type, instance);
        }

        public static void RegisterInstance<T>(T instance) {
            RegisterInstance(typeof(T), instance);
        }

        public static void UnregisterInstance(Type type) {
            if (_objects.ContainsKey(type)) _objects.Remove(type);
        }

        public static void UnregisterInstance<T>(T instance) {
            if (_objects.ContainsKey(typeof(T))) _objects.Remove(typeof(T));
        }

        public static void Clear() {
            _objects.Clear();
        }

    }
}
