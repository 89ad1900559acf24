/*
 * Counts, per runtime type, how many objects were created, disposed and finalized, for leak checks
 * in debug builds. Callers report each event through the static Created, Disposed and Finalized
 * methods, which lazily build one shared tracker and update a counter record per type. Dump then
 * writes each type's verdict to the debug output. Because the public methods carry
 * Conditional("DEBUG"), calls to them are left out unless DEBUG is defined where they are called.
 * A type must be reported as created before it is reported as disposed or finalized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public class ObjectTrack
    {
        /// <summary>
        /// Counters for one type; the live count rises on creation and falls on either disposal or
        /// finalization.
        /// </summary>
        private class TrackInfo
        {
            private int m_instance = 0;
            private int m_created = 0;
            private int m_disposed = 0;
            private int m_finalized = 0;

            internal TrackInfo()
            {
            }

            internal bool OK
            {
                // A type passes only when nothing is left alive and no object reached its
                // finalizer; e.g. 3 created and 2 disposed leaves 1 live, so it fails.
                get { return (0 == m_instance) && (0 == m_finalized); }
            }

            internal void Created()
            {
                m_created++;
                m_instance++;
            }

            internal void Disposed()
            {
                m_disposed++;
                m_instance--;
            }

            internal void Finalized()
            {
                m_finalized++;
                m_instance--;
            }

            internal int NumCreated { get { return m_created;}}
            internal int NumInstance { get { return m_instance;} }
            internal int NumDisposed { get { return m_disposed;} }
            internal int NumFinalized { get { return m_finalized;} }
        }
        
        
        /// <summary>
        /// Single shared tracker, built on the first report by CheckInstance.
        /// </summary>
        private static ObjectTrack m_instance = null;

        /// <summary>
        /// Keyed by exact runtime type, so a derived class is counted apart from its base.
        /// </summary>
        private Dictionary<Type, TrackInfo> m_objects;

        private ObjectTrack()
        {
            m_objects = new Dictionary<Type, TrackInfo>();
        }

        ~ObjectTrack()
        {
        }

        [Conditional("DEBUG")]
        public static void Created(Object obj)
        {
            CheckInstance();
            
            // A null obj throws here.
            Type type = obj.GetType();
            
            TrackInfo info;
            // The first report for a type adds its record.
            if (m_instance.m_objects.ContainsKey(type))
            {
                info = m_instance.m_objects[type];
            }
            else
            {
                info = new TrackInfo();
                m_instance.m_objects.Add(type, info);
            }
            
            info.Created();
        }

        [Conditional("DEBUG")]
        public static void Disposed(Object obj)
        {
            CheckInstance();
            
            Type type = obj.GetType();
            
            // For a type never reported as created, the assert fires and the indexer then throws
            // KeyNotFoundException.
            Debug.Assert(m_instance.m_objects.ContainsKey(type));
            m_instance.m_objects[type].Disposed();
        }

        [Conditional("DEBUG")]
        public static void Finalized(Object obj)
        {
            CheckInstance();
            
            Type type = obj.GetType();
            
            Debug.Assert(m_instance.m_objects.ContainsKey(type));
            m_instance.m_objects[type].Finalized();
        }

        [Conditional("DEBUG")]
        public static void Dump()
        {
            // Nothing has been reported yet, so there is nothing to write.
            if (null == m_instance)
            {
                return;
            }

            Debug.WriteLine("***************************************************");
            Debug.WriteLine("Object Track Result");
            
            foreach(KeyValuePair<Type, TrackInfo> pair in m_instance.m_objects)
            {
                if (pair.Value.OK)
                {
                    Debug.WriteLine("Type: " + pair.Key.FullName + " - OK.");
                }
                else
                {
                    Debug.WriteLine("================================================");
                    Debug.WriteLine("Type: " + pair.Key.FullName);
                    Debug.WriteLine("Created: " + pair.Value.NumCreated);
                    Debug.WriteLine("Disposed: " + pair.Value.NumDisposed);
                    Debug.WriteLine("Instance: " + pair.Value.NumInstance);
                    Debug.WriteLine("Finalized: " + pair.Value.NumFinalized);

                    // Checks that each creation is accounted for as live, disposed or finalized.
                    if (pair.Value.NumCreated != (pair.Value.NumInstance + pair.Value.NumFinalized + pair.Value.NumDisposed))
                    {
                        Debug.WriteLine(".... somehing wrong");
                    }
                }
            }
        }

        [Conditional("DEBUG")]
        private static void CheckInstance()
        {
            if (null == m_instance)
            {
                m_instance = new ObjectTrack();
            }
        }
    }
}
