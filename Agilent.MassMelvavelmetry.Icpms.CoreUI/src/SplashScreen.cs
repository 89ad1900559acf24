using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;


namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	///		To avoid infinite waiting when splash form host on the same thread with main form.
	/// </summary>
	public sealed class SplashScreen : IDisposable
	{
		private const string CatBase = "SplashScreen";
		private const string CatError = "[ERROR]" + CatBase;
		private const string CatEnter = "[ENTER]" + CatBase;
		private const string CatFinish = "[FINISH]" + CatBase;

		/// <summary>
		/// The splash runs in its own application domain, reached through an InnerClass proxy;
		/// Dispose releases both.
		/// </summary>
		private AppDomain m_domain;
		private InnerClass m_innerClass;

		public SplashScreen()
		{
			//
			// Trace.
			//
			Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Constructor", CatEnter );

			//
			// Create.
			//
			this.m_domain = AppDomain.CreateDomain( "quant splash" );
			// In the new domain a zero lease time means leases never expire, so the InnerClass
			// proxy stays usable however long the splash is up. It runs before any object in that
			// domain is marshaled, so that object gets the setting.
			this.m_domain.DoCallBack( new CrossAppDomainDelegate( SetLifetimeServices ) );
		
			//
			// Trace.
			//
			Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Constructor", CatFinish );
		}

		/// <summary>
		/// Make remote object alive as long as it really needs.
		/// </summary>
		private static void SetLifetimeServices()
		{
			LifetimeServices.LeaseTime = TimeSpan.Zero;
		}

		~SplashScreen()
		{
		}

		public void Dispose()
		{
			//
			// Trace.
			//
			Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Dispose", CatEnter );

			//
			// Make sure call finish truly whatever.
			//
			try
			{
				//
				// Clean.
				//
				if (null != this.m_innerClass)
				{
					// Closing the inner object waits for the minimum time and for the form's loop
					// to end, so Dispose may block. It comes before the unload because the inner
					// object lives in that domain.
					this.m_innerClass.Dispose();
					this.m_innerClass = null;
				}

				if (null != this.m_domain)
				{
					//
					// Release all resource of domain, also unload all assemblies in it.
					//
					AppDomain.Unload( this.m_domain );
					// Fields are nulled, so a second Dispose does nothing.
					this.m_domain = null;
				}

				//
				// Suppress it.
				//
				GC.SuppressFinalize( this );
			}
			//
			// Log error.
			//
			catch (Exception e)
			{
				Trace.WriteLineIf( TraceSwitches.Root.TraceError, e, CatError );
				throw;
			}
			//
			// Trace.
			//
			finally
			{
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Dispose", CatFinish );
			}
		}

		public void Show( Type formType, uint minimumTime, uint maximumTime )
		{
			//
			// Trace.
			//
			Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Show", CatEnter );
		
			//
			// Make sure call finish truly whatever.
			//
			try
			{
				//
				// Check parameter.
				//
				if (null == formType)
				{
					throw new ArgumentNullException( "formType" );
				}

				//
				// Create form to host.
				//
				Form form = Activator.CreateInstance( formType ) as Form;

				//
				// Show splash screen.
				//
				form.Show();
				form.Update();

				//
				// Splash inner class.
				//
				this.m_innerClass = (InnerClass) this.m_domain.CreateInstanceAndUnwrap( 
					typeof( InnerClass ).Assembly.FullName, 
					typeof( InnerClass ).FullName );

				//
				// Keep culture.
				//
				this.m_innerClass.Culture = Thread.CurrentThread.CurrentCulture;

				//
				// Show splash screen.
				//
				this.m_innerClass.Show( formType.AssemblyQualifiedName, minimumTime, maximumTime );
			
				//
				// Relase form.
				//
				form.Dispose();
			}
			//
			// Log error.
			//
			catch (Exception e)
			{
				Trace.WriteLineIf( TraceSwitches.Root.TraceError, e, CatError );
				throw;
			}
			//
			// Trace.
			//
			finally
			{
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Show", CatFinish );
			}
		}

		class InnerClass : MarshalByRefObject, IDisposable
		{
			private const string CatBase = "SplashScreen.InnerClass";
			private const string CatError = "[ERROR]" + CatBase;
			private const string CatEnter = "[ENTER]" + CatBase;
			private const string CatFinish = "[FINISH]" + CatBase;

			private object m_lock = new object();

			private ManualResetEvent m_evtShown = new ManualResetEvent( false );
			private ManualResetEvent m_evtMinimumTime = new ManualResetEvent( false );
			private ManualResetEvent m_evtClosed = new ManualResetEvent( false );

			private CultureInfo m_culture;
			private string m_formType;
			private Form m_form;

			private uint m_minimumTime;
			private uint m_maximumTime;

			internal void Show( string formType, uint minimumTime, uint maximumTime )
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Show", CatEnter );
		
				//
				// Make sure call finish truly whatever.
				//
				try
				{
					//
					// Save argument.
					//
					this.m_minimumTime = minimumTime;
					this.m_maximumTime = maximumTime;

					//
					// Save.
					//
					this.m_formType = formType;
					
					//
					// Start thread to host form.
					//
					EventHandler worker = new EventHandler( this.WorkerThread );
					// Runs WorkerThread on a thread-pool thread, which then hosts the form's
					// message loop.
					worker.BeginInvoke( null, null, null, null );
				
					//
					// Wait for show form.
					//
					this.m_evtShown.WaitOne();
				}
				//
				// Log error.
				//
				catch (Exception e)
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceError, e, CatError );
					throw;
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Show", CatFinish );
				}
	
			}

			public void Dispose()
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Dispose", CatEnter );

				//
				// Make sure call finish truly whatever.
				//
				try
				{
					//
					// Close.
					//
					this.Close();
					
					//
					// Clean.
					//
					lock (this.m_lock)
					{
						// Held under the same lock as form creation, so the worker cannot assign
						// m_form while it is being released.
						if (null != this.m_evtShown)
						{
							this.m_evtShown.Close();
							this.m_evtShown = null;
						}

						if (null != this.m_evtMinimumTime)
						{
							this.m_evtMinimumTime.Close();
							this.m_evtMinimumTime = null;
						}

						if (null != this.m_evtClosed)
						{
							this.m_evtClosed.Close();
							this.m_evtClosed = null;
						}

						if (null != this.m_form)
						{
							this.m_form.Dispose();
							this.m_form = null;
						}
					}

					//
					// Suppress finalization.
					//
					GC.SuppressFinalize( this );
				}
				//
				// Log error.
				//
				catch (Exception e)
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceError, e, CatError );
					throw;
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Dispose", CatFinish );
				}
			}

			internal CultureInfo Culture
			{
				set { this.m_culture = value; }
			}

			internal void Close()
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Close", CatEnter );

				//
				// Make sure call finish truly whatever.
				//
				try
				{
					lock (this.m_lock)
					{
						// The lock is held across both waits, so a maximum-time close and Dispose
						// run one after the other, never interleaved.
						this._Close();
					}
				}
				//
				// Log error.
				//
				catch (Exception e)
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceError, e, CatError );
					throw;
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "Close", CatFinish );
				}
			}

			private void _Close()
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "_Close", CatEnter );

				//
				// Make sure call finish truly whatever.
				//
				try
				{
					//
					// Wait until minimum time exceed.
					//
					if (null != this.m_evtMinimumTime)
					{
						// Closing never starts before the minimum time, counted from when the
						// worker registered the wait. Example: minimum 2000 ms and Dispose at 500
						// ms blocks about 1500 ms.
						this.m_evtMinimumTime.WaitOne();
					}

					//
					// Close form if formed.
					//
					if (null != this.m_form)
					{
						// The close is marshaled to the worker thread that owns the form.
						if (this.m_form.InvokeRequired)
						{
							this.m_form.Invoke( new EventHandler( this._CloseForm ), new object[2] );
						}
						else
						{
							this._CloseForm( null, null );
						}
					}

					//
					// Wait to really closed.
					//
					if (null != this.m_evtClosed)
					{
						// Set only after ShowDialog returns, so this waits until the form's loop
						// has ended.
						this.m_evtClosed.WaitOne();
					}
				}
				//
				// Log error.
				//
				catch (Exception e)
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceError, e, CatError );
					throw;
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "_Close", CatFinish );
				}
			}

			private void _CloseForm( object sender, EventArgs e )
			{
				this.m_form.Close();
			}

			private void WorkerThread( object sender, EventArgs e )
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "WorkerThread", CatEnter );

				//
				// Set culture info.
				//
				Thread.CurrentThread.CurrentCulture = this.m_culture;
				Thread.CurrentThread.CurrentUICulture = this.m_culture;

				//
				// Make sure call finish truly whatever.
				//
				try
				{
					//
					// Create form.
					//
					Type type = Type.GetType( this.m_formType );
					lock (this.m_lock)
					{
						this.m_form = Activator.CreateInstance( type ) as Form;
					}

					//
					// Wait for minimum time.
					//
					if (0 < this.m_minimumTime)
					{
						// One-shot wait on an event only the callback sets in this branch, so it
						// fires on the timeout; the time is in milliseconds.
						ThreadPool.RegisterWaitForSingleObject(
							this.m_evtMinimumTime, 
							new WaitOrTimerCallback( this.OnWaitOrMinimumTimeout ), 
							null,
							this.m_minimumTime,
							true ); 
					}
					else
					{
						// A zero minimum signals at once, so closing need not wait.
						this.m_evtMinimumTime.Set();
					} 

					//
					// Wait for maximume time.
					//
					if (0 < this.m_maximumTime)
					{
						// If the form closes first, the callback sees no timeout and does nothing;
						// a zero maximum leaves the form up until Dispose.
						ThreadPool.RegisterWaitForSingleObject(
							this.m_evtClosed, 
							new WaitOrTimerCallback( this.OnWaitOrMaximumTimeout ), 
							null,
							this.m_maximumTime,
							true ); 
					}

					//
					// Handle form event.
					//
					this.m_form.Shown += new EventHandler( this.OnShown );

					//
					// Block until someone close it.
					//
					this.m_form.ShowDialog();

					//
					// Entry event saying already closed...
					//
					this.m_evtClosed.Set();
				}
				//
				// Log error.
				//
				catch (Exception ex)
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceError, ex, CatError );
					throw;
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "WorkerThread", CatFinish );
				}
			}			

			private void OnShown( object sender, EventArgs e )
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "OnShown", CatEnter );

				//
				// Make sure call finish truly whatever.
				//
				try
				{
					//
					// Just entry event.
					//
					this.m_form.Update();
					this.m_form.Activate();
					this.m_evtShown.Set();
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "OnShown", CatFinish );
				}
			}

			private void OnWaitOrMinimumTimeout( object sender, bool timeout )
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "OnWaitOrMinimumTimeout", CatEnter );

				//
				// Make sure call finish truly whatever.
				//
				try
				{
					//
					// Set event.
					//
					if (timeout)
					{
						this.m_evtMinimumTime.Set();
					}
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "OnWaitOrMinimumTimeout", CatFinish );
				}
			}

			private void OnWaitOrMaximumTimeout( object sender, bool timeout )
			{
				//
				// Trace.
				//
				Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "OnWaitOrMaximumTimeout", CatEnter );

				//
				// Make sure call finish truly whatever.
				//
				try
				{
					//
					// Close.
					//
					if (timeout)
					{
						// Runs on a pool thread; goes through the lock and marshals the close to
						// the form's thread.
						this.Close();
					}
				}
				//
				// Trace.
				//
				finally
				{
					Trace.WriteLineIf( TraceSwitches.Root.TraceVerbose, "OnWaitOrMaximumTimeout", CatFinish );
				}
			}
		}
	}
}
