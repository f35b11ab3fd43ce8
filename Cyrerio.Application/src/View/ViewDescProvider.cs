/*
 * Type description provider that wraps the existing provider of TAbstract and substitutes TBase
 * whenever reflection or instance creation asks for TAbstract, so code driven by TypeDescriptor
 * works with the concrete type in place of the abstract one; all other types are passed through
 * unchanged.
 */
using System;
using System.ComponentModel;

namespace Cyrerio.Application.View
{
    internal class ViewDescProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        public ViewDescProvider() : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType == typeof(TAbstract))
            {
                return typeof(TBase);
            }
            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            if (objectType == typeof(TAbstract))
            {
                objectType = typeof(TBase);
            }
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
