using System;
using System.Reflection;

namespace Sellerix.Extensions
{
    /// <summary>
    /// A property of a type, read and written through reflection.
    /// </summary>
    public class CachedProperty
    {
        private readonly PropertyInfo _propertyInfo;

        public string PropertyName => _propertyInfo.Name;

        public Type PropertyType => _propertyInfo.PropertyType;

        public bool PropertyTypeIsValueType => _propertyInfo.PropertyType.IsValueType;

        public CachedProperty(PropertyInfo propertyInfo)
        {
            _propertyInfo = propertyInfo;
        }

        public object? GetValue(object target) => _propertyInfo.GetValue(target);

        /// <summary>
        /// Goes through PropertyInfo, so a boxed struct is changed in place.
        /// </summary>
        public void SetValue(object target, object? value) => _propertyInfo.SetValue(target, value);
    }

    /// <summary>
    /// A property together with its attribute of type TAttribute.
    /// </summary>
    public class CachedProperty<TAttribute> : CachedProperty where TAttribute : Attribute
    {
        public TAttribute AttributeT { get; }

        public CachedProperty(PropertyInfo propertyInfo, TAttribute attribute) : base(propertyInfo)
        {
            AttributeT = attribute;
        }
    }
}
