// Stand-in for the maker's Vcl design-time runtime: the designer and editor bases that 004's designers and editors derive from.
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Vcl
{
	public class VclControlDesigner : ControlDesigner { }
	public class VclHostControlDesigner : ParentControlDesigner { }
	public class VclComponentDesigner : ComponentDesigner { }
	public class VclPropertyEditor : UITypeEditor { }

	/// <summary>Edits a Vcl collection property in place: the editor's items are the collection's own item list.</summary>
	public class VCLCustomCollectionEditor<TCollection, TItem> : CollectionEditor where TCollection : VclCollectionProperty<TItem> where TItem : class
	{
		public VCLCustomCollectionEditor( Type type ) : base( type ) { }

		protected override Type CreateCollectionItemType() { return typeof( TItem ); }

		protected override object[] GetItems( object editValue )
		{
			IList list = ( (TCollection)editValue ).List;
			object[] items = new object[ list.Count ];
			list.CopyTo( items, 0 );
			return items;
		}

		protected override object SetItems( object editValue, object[] value )
		{
			IList list = ( (TCollection)editValue ).List;
			list.Clear();
			foreach( object item in value )
				list.Add( item );
			return editValue;
		}
	}
}
