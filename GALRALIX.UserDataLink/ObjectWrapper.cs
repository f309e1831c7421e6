namespace GALRALIX.UserDataLink
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    /// <summary>
    /// Presents another object to a property grid, forwarding type information to it while letting
    /// named properties be hidden.
    /// </summary>
    class ObjectWrapper : ICustomTypeDescriptor
    {
        object selectedObject;
        List<string> _HiddenProperties = new List<string>();

        public ObjectWrapper(object selectedObject)
        {
            HiddenProperties = new List<string>();
            this.selectedObject = selectedObject;
        }

        /// <summary>
        /// Gets or sets the names of the properties to hide.
        /// </summary>
        public List<string> HiddenProperties
        {
            get { return _HiddenProperties; }
            // Must not be set to null, because GetProperties reads Count on it.
            set { _HiddenProperties = value; }
        }

        /// <summary>
        /// Returns the class name of this object. The default is to use the 
        /// return value of Type.GetClassName for this object.
        /// </summary>
        /// <returns>
        /// The class name of the object, or null if the class 
        /// does not have a name.
        /// </returns>
        public String GetClassName()
        {
            // Passing true skips any ICustomTypeDescriptor on the wrapped object, so these answers
            // come from its type's own metadata.
            return TypeDescriptor.GetClassName(selectedObject, true);
        }


        /// <summary>
        /// Returns a collection of custom attributes for this object.
        /// </summary>
        /// <returns>
        /// A System.ComponentModel.AttributeCollection containing the attributes
        /// for this object.
        /// </returns>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(selectedObject, true);
        }


        /// <summary>
        /// Returns the name for this object. The default is to return the
        /// return value of TypeDescriptor.GetComponentName.
        /// </summary>
        /// <returns>
        /// The name of the object, or null if the object
        /// does not have a name.
        /// </returns>
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(selectedObject, true);
        }


        /// <summary>
        /// Returns a type converter for this object.
        /// </summary>
        /// <returns>
        /// A System.ComponentModel.TypeConverter for this object,
        /// or null if there is no System.ComponenModel.TypeConverter
        /// for this object.
        /// </returns>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(selectedObject, true);
        }


        /// <summary>
        /// Gets the default event for this object.
        /// </summary>
        /// <returns>
        /// An System.ComponentModel.EventDescription that represents the default
        /// event for this object, or null if this object does not have events.
        /// </returns>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(selectedObject, true);
        }


        /// <summary>
        /// Returns the default property for this object.
        /// </summary>
        /// <returns>
        /// A System.ComponentModel.PropertyDescriptor that represents the default 
        /// property for this object, or null if this object does not have
        /// properties.
        /// </returns>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(selectedObject, true);
        }


        /// <summary>
        /// Returns an editor of the specified type for this object.
        /// </summary>
        /// <param name="editorBaseType">Type of the editor.</param>
        /// <returns>
        /// An System.Object of the specified type that is the editor for this 
        /// object, or null if the editor cannot be found.
        /// </returns>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(selectedObject, editorBaseType, true);
        }


        /// <summary>
        /// Returns the events for this instance of a component using the specified attribute array as a filter.
        /// </summary>
        /// <param name="attributes">An array of type System.Attribute that is used as a filter.</param>
        /// <returns>
        /// An System.ComponentModel.EventDescriptorCollection that represents the filtered
        /// events for this component instance.
        /// </returns>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(selectedObject, attributes, true);
        }


        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(selectedObject, true);
        }


        /// <summary>
        /// Descriptors come from the wrapped object, so their getters and setters must run against
        /// it, not against this wrapper.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return selectedObject;
        }


        /// <summary>
        /// The attribute filter is not applied. This returns exactly what the parameterless
        /// overload returns, so overriding that one covers both.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }
        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        /// <returns>
        /// A System.ComponentModel.PropertyDescriptorCollection that represents the
        /// properties for this component instance.
        /// </returns>
        public virtual PropertyDescriptorCollection GetProperties()
        {
            // Unlike the other members, false here lets a custom descriptor on the wrapped object
            // supply the property list.
            PropertyDescriptorCollection src = TypeDescriptor.GetProperties(selectedObject, false);

            if (this.HiddenProperties.Count > 0)
            {
                // Results go into a new collection; the null array gives an empty one that accepts
                // Add.
                PropertyDescriptorCollection dest = new PropertyDescriptorCollection(null);

                foreach (PropertyDescriptor p in src)
                {
                    // Matching is by property Name, ordinal and case-sensitive, not by
                    // DisplayName. For example, hiding "Password" drops only that property and
                    // keeps the rest in source order.
                    if (!this.HiddenProperties.Contains(p.Name))
                    {
                        dest.Add(p);
                    }
                }

                return dest;
            }
            else
            {
                // With nothing to hide, the source collection is returned as it is, without a
                // copy.
                return src;
            }
        }
    }
}
