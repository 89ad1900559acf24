/*
 * Wraps a BindingList so it can act as a designer-style component that is treated as holding one
 * bound object, read and replaced through BoundObject. Explicit disposal first notifies Disposed
 * subscribers and then clears the list. The container constructor registers the new instance with
 * that container.
 */
using System;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public class BindingObject<T> : System.ComponentModel.BindingList<T>, IComponent, IDisposable where T: class
    {
        /// <summary>
        /// Built once per closed generic type; for a T named Foo this gives
        /// "BindingObject&lt;Foo&gt;".
        /// </summary>
        private static string CatBase = String.Concat("BindingObject<", typeof(T).Name, ">");
        private static string CatVerbose = String.Concat("[VERBOSE] ", CatBase);

        public BindingObject() : base()
        {
        }

        public BindingObject(IContainer container) : this()
        {
            container.Add(this);
        }

        #region IDisposable Members

        /// <summary>
        /// Passing false skips the event and Clear, so finalization does no managed-state work.
        /// </summary>
        ~BindingObject()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Explicit disposal already ran, so the finalizer must not run it again.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.m_disposed != null)
                {
                    this.m_disposed(this, EventArgs.Empty);
                }

                // Put the Clear() after the invoked EventHandler, which
                // frequently sets values in the BindingList.
                this.Clear();
            }
        }

        #endregion

        public virtual T BoundObject
        {
            get
            {
                // Null when there is not exactly one bound object.
                return (this.Count == 1) ? this[0] : null;
            }
            // Whatever the starting count, a change leaves exactly one item; for example, with
            // three items bound, setting X clears all three and then adds X.
            set
            {
                // Rebinding the same instance is a no-op.
                if (object.ReferenceEquals(this.BoundObject, value))
                {
                    return;
                }

                switch (this.Count)
                {
                    case 0:
                        // Bind this object for the first time.
                        this.Add(value);
                        break;
                    case 1:
                        // Replacing through the indexer keeps Count at 1 instead of removing and
                        // re-adding.
                        this[0] = value;
                        break;
                    default:
                        // More than one object is bound, so clear any extra
                        // bound objects.
                        this.Clear();
                        this.Add(value);
                        break;
                }
            }
        }

        private ISite m_site;
        public ISite Site
        {
            get
            {
                return m_site;
            }
            set
            {
                m_site = value;
            }
        }

        private EventHandler m_disposed;
        /// <summary>
        /// Handlers are stored in m_disposed, which Dispose(true) invokes before clearing.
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


        /// <summary>
        /// Hides the protected base method with a public one so outside code can raise ListChanged
        /// with its own arguments.
        /// </summary>
        new public void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
        }
        
    }
}
