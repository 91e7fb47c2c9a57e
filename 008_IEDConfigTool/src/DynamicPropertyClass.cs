using System;
using System.Collections;
using System.ComponentModel;

namespace IED_Config_Tool {
	/// <summary>
	/// Each DynamicProperty in the list appears as its own property in a PropertyGrid, which gets
	/// them through GetProperties(Attribute[]).
	/// </summary>
	public class DynamicPropertyClass : CollectionBase, ICustomTypeDescriptor
	{
		public void Add(DynamicProperty Value)
		{
			List.Add(Value);
		}

		/// <summary>
		/// Removes only the first item with a matching Name. Returning right after Remove stops the
		/// foreach from going on over a modified list, which would throw.
		/// </summary>
		public void Remove(string Name)
		{
			foreach (DynamicProperty item in List)
			{
				if (item.Name == Name)
				{
					List.Remove(item);
					return;
				}
			}
		}

		public DynamicProperty this[int index]
		{
			get { return (DynamicProperty)List[index]; }
			set { List[index] = value; }
		}


		//Vous remarquerez qu'il n'existe pas dans cette classe de Property portant
		//le nom des clefs de notre liste...
		//Le travail est fait en arrière plan grace a l'implémentation de l'interface 
		//ICustomTypeDescriptor. 
		//Quand nous ajoutons nos DynamicProperty a DynamicPropertyClass, nous ajoutons en fait
		//des propriété Dynamique a la Property Grid.
		#region ICustomTypeDescriptor implémentation

		public string GetClassName()
		{
			// Passing true makes TypeDescriptor skip this class's custom descriptor, so these
			// calls do not call back into this object and recurse.
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		//Cette fonction est appelée pour determiner les propriétés de notre objet.
		//Nous créons une propriété par items de la liste.
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			//Pour chaque items, Nous le rajoutons
			PropertyDescriptor[] pds = new PropertyDescriptor[this.Count];

			for (int i = 0; i < this.Count; i++)
			{
				DynamicProperty dp = (DynamicProperty)this[i];
				// New descriptors are built on every call, so items added or removed show up the
				// next time the grid asks for properties.
				pds[i] = new DynamicPropertyDescriptor(ref dp, attributes);
			}

			PropertyDescriptorCollection dynamicPropsColl = new PropertyDescriptorCollection(pds);

			return dynamicPropsColl;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			// This overload returns the reflected properties of the collection itself, not the
			// dynamic ones.
			return TypeDescriptor.GetProperties(this, true);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Every dynamic descriptor belongs to this collection, so the grid is given this
			// object as the component.
			return this;
		}

		#endregion
	}
}
