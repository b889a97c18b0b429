using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace WPF.ObneTia.ServiceProviders.UI
{
	/// <summary>
	/// This class contains cusom event argument fields used with
	/// the ProcessDrop event of the ListViewDragDropManager class.
	/// </summary>
	/// <typeparam name="ItemType">The type of data object being dropped.</typeparam>
	public class ProcessDropEventArgs<ItemType> : EventArgs where ItemType : class
	{
		/// <summary>
		/// Initializes a new instance of the ProcessDropEventArgs class.
		/// </summary>
		/// <param name="itemsSource"> 
		/// The ListView's ItemsSource collection.
		/// </param>
		/// <param name="dataItem"> 
		/// The data item object that is being dropped.
		/// </param>
		/// <param name="oldIndex"> 
		/// The yet to be corrected old index of the data item.
		/// </param>
		/// <param name="newIndex"> 
		/// The yet to be corrected new index of the data item.
		/// </param>
		/// <param name="allowedEffects"> 
		/// The DragDropEffects that were originally allowed.
		/// </param>
		internal ProcessDropEventArgs(ObservableCollection<ItemType> itemsSource, ItemType dataItem, 
			int oldIndex, int newIndex, DragDropEffects allowedEffects)
		{
			// The constructor is internal, so these arguments are only built inside this assembly.
			// Every field except the effects is fixed here.
			this.itemsSource = itemsSource;
			this.dataItem = dataItem;
			this.oldIndex = oldIndex;
			this.newIndex = newIndex;
			this.allowedEffects = allowedEffects;
		}

		/// <summary>
		/// Gets the ListView's ItemsSource collection.
		/// </summary>
		public ObservableCollection<ItemType> ItemsSource
		{
			get { return this.itemsSource; }
		}

		/// <summary>
		/// Gets the data item object that is being dropped.
		/// </summary>
		public ItemType DataItem
		{
			get { return this.dataItem; }
		}

		/// <summary>
		/// Gets the yet to be corrected old index of the data item.
		/// </summary>
		public int OldIndex
		{
			get { return this.oldIndex; }
		}

		/// <summary>
		/// Gets the yet to be corrected new index of the data item.
		/// </summary>
		public int NewIndex
		{
			// Reported as given. It is not adjusted for the removal of the item from its old
			// position.
			get { return this.newIndex; }
		}

		/// <summary>
		/// Gets the DragDropEffects that were originally allowed.
		/// </summary>
		public DragDropEffects AllowedEffects
		{
			get { return this.allowedEffects; }
		}

		/// <summary>
		/// Gets or sets the effects available on the data being draged/dropped.
		/// </summary>
		public DragDropEffects Effects
		{
			get { return this.effects; }
			// This is the only settable member. A ProcessDrop handler uses it to report the effect
			// it applied. If no handler sets it, it keeps the enum default, DragDropEffects.None.
			set { this.effects = value; }
		}


		ObservableCollection<ItemType> itemsSource;
		ItemType dataItem;
		int oldIndex, newIndex;
		DragDropEffects allowedEffects, effects;
	}
}
