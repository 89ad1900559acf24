using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Encapsulates functionality required to build a non-localized list of items for a paricular enumeration
    /// </summary>
    /// <typeparam name="T">The enumeration type to create a list for o</typeparam>
    public class EnumList<T> : List<EnumItem<T>>, IComponent
    {
        ISite m_site = null;
        EventHandler m_disposed = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumList&lt;T&gt;"/> class.
        /// </summary>
        public EnumList()
        {
            // This virtual call runs from the constructor, so an override executes before the
            // derived constructor body. Enum.GetValues throws if T is not an enumeration.
            InitializeList();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumList&lt;T&gt;"/> class that can be put in a <see cref="IContainer"/> for design-time support
        /// </summary>
        /// <param name="container">The container to place the instance into</param>
        public EnumList(IContainer container): this()
        {
            // The container must not be null. Once added, disposing the container disposes this
            // list and raises Disposed.
            container.Add(this);
        }

        /// <summary>
        /// Finalizes the <see cref="EnumList&lt;T&gt;"/> class.
        /// </summary>
        ~EnumList()
        {
            // Passes false, so Disposed is never raised from the finalizer.
            Dispose(false);
        }

        #region IDisposable
        /// <summary>
        /// Releases all resources used by this <see cref="EnumList&lt;T&gt;"/> instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // After an explicit Dispose the finalizer no longer runs.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the resources used by the <see cref="EnumList&lt;T&gt;"/> instance
        /// </summary>
        /// <param name="disposing">true if called explicite, false if called implicitely</param>
        protected virtual void Dispose(bool disposing)
        {
            // Nothing marks the list as disposed, so every call to Dispose() raises Disposed
            // again.
            if (disposing && m_disposed != null)
            {
                m_disposed(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Initializes this <see cref="EnumList&lt;T&gt;"/> to contain all enum values
        /// </summary>
        protected virtual void InitializeList()
        {
            // One item per value in the order Enum.GetValues returns them. Aliased names that
            // share a value each yield a separate item.
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                Add(CreateItem(value));
            }
        }

        /// <summary>
        /// Creates an <see cref="EnumItem&lt;T&gt;"/> to be used inside the list
        /// </summary>
        /// <param name="o">The enumeration value to create an item for</param>
        /// <returns>The newly created item to be put into the list</returns>
        protected EnumItem<T> CreateItem(T o)
        {
            return new EnumItem<T>(o);
        }

        #region IComponent Members

        /// <summary>
        /// Gets or sets the <see cref="ISite"/> of the component
        /// </summary>
        public ISite Site
        {
            get
            {
                // The site is only stored; no member of this class reads it.
                return m_site;
            }
            set
            {
                m_site = value;
            }
        }

        /// <summary>
        /// Event raised when <see cref="IComponent.Dispose"/> is invoked on this instance
        /// </summary>
        public event EventHandler Disposed
        {
            add
            {
                m_disposed += value;
            }
            remove
            {
                m_disposed -= value;
            }
        }
        #endregion

    }

}
