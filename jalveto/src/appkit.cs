/*
 * Holds state that a running job and its readers share. PState keeps one State value boxed in a
 * field and swaps in a new box on every change, so a read always sees a whole State. Writers go
 * through Change, which locks the current box, applies a delegate to an unboxed copy and publishes
 * the result as a new box. Readers lock the box they fetched and copy fields out of it. AppKit
 * carries the connector, PState, ParameterKeeper and order collection, and Order's constructor
 * reads the first three from it, so they must be assigned before an Order is created.
 */
using System;
using dbutil;

namespace jalveto
{
    /// <summary>
    /// Progress and result codes for the price update, the photo download and the order send. Order
    /// sets them in sequence, and readers poll them through PState.ProcessState.
    /// </summary>
    public enum eState
    {
        Idle, PriceDownloading, PriceDownloaded, PriceUpdating, PriceUpdated, PriceUpdatingError,
        PriceFileNotFound, PriceNotConnection, CancellationUpdating, PicsDownloadingStart, PicsDownloading,
        PicsDownloaded, FileNotFound, NotConnection, OrderSending, OrderSent, OrderNotConnection
    }

    /// <summary>
    /// The three fields are copied as one unit, so PState can guard them all with one lock on one
    /// box.
    /// </summary>
    public struct State
    {
        public bool StopSignal;
        public int LineProcessed;
        public eState ProcessState;
    }

	public class PState : IDisposable
	{
        private State state;
        /// <summary>
        /// The current State, boxed. Each Change assigns a new box, and the box object also serves
        /// as the lock for reading the value it holds.
        /// </summary>
        private System.ValueType ps;

        /// <summary>
        /// Takes the State by ref so that a lambda can alter the copy that Change then boxes.
        /// </summary>
        private delegate void StateChange(ref State s);

        public PState(State state)
        {
            this.state = state;
            ps = state;
        }

        /// <summary>
        /// Replaces the boxed state under the lock of the box it read; a writer that locked a box
        /// already replaced tries again on the new one.
        /// </summary>
        private void Change(StateChange change)
        {
            while (true)
            {
                object box = ps;
                System.Threading.Monitor.Enter(box);
                try
                {
                    // The continue leaves through finally, so the stale box is unlocked before the
                    // loop fetches the current one.
                    if (box != ps)
                        continue;
                    // Unboxing yields a copy. The change applies to that copy, and only the
                    // assignment below makes it visible, so a reader never sees a change half
                    // applied.
                    State a = (State)box;
                    change(ref a);
                    ps = a;
                    return;
                }
                finally
                {
                    System.Threading.Monitor.Exit(box);
                }
            }
        }

        public void Reset()
        {
            // Returns the shared state to Idle with zero progress and no stop request, all in one
            // box swap.
            Change((ref State s) => { s.ProcessState = eState.Idle; s.LineProcessed = 0; s.StopSignal = false; });
        }

        public void IncrementLineProcessed()
        {
            IncrementLineProcessed(1);
        }

        public void IncrementLineProcessed(int n)
        {
            // The lambda captures n. A negative n lowers the count.
            Change((ref State s) => s.LineProcessed += n);
        }

        protected virtual void Dispose(bool disposing){
			if(disposing){
				// если disposing равно true, то вызывается из метода Dispose.
                // Производит очистку управляемых и неуправляемых ресурсов
			}else{
				// если disposing равно false, то вызывается из финализатора.
                // Производит очистку только неуправляемых ресурсов
                // Controls and other managed resources shouldn't be touched here, because they may already have been finalized.
			}
		}

        public bool StopSignal 
        {
            get { 
                // Reads the current box once and copies the field under its lock. A writer that
                // replaces the box meanwhile does not alter this copy.
                object box = ps;
                System.Threading.Monitor.Enter(box); 
                State a = (State)box; 
                bool b = a.StopSignal; 
                System.Threading.Monitor.Exit(box); 
                return b; 
            }
            // Setting this is how a caller asks a running price update or photo download to end.
            // Order checks it after each row or photo.
            set { Change((ref State s) => s.StopSignal = value); }
        }
        public int LineProcessed
        {
            get
            {
                object box = ps;
                System.Threading.Monitor.Enter(box);
                State a = (State)box;
                int b = a.LineProcessed;
                System.Threading.Monitor.Exit(box);
                return b;
            }
        }
        /// <summary>
        /// Returns the eState boxed as object, so callers must compare it with Equals. The ==
        /// operator would compare references.
        /// </summary>
        public object ProcessState {
             get { 
                object box = ps;
                System.Threading.Monitor.Enter(box); 
                State a = (State)box; 
                object b = a.ProcessState; 
                System.Threading.Monitor.Exit(box); 
                return b; 
            }
            // The value must be an eState. Anything else throws InvalidCastException on the cast.
            set { Change((ref State s) => s.ProcessState = (eState)value); }
        }

        #region Члены интерфейса IDisposable
        public void Dispose(){
			Dispose(true);
			GC.SuppressFinalize(this); 
		}
        #endregion
    }
    /// <summary>
    /// Summary description for AppKit.
    /// </summary>
    public class AppKit : IDisposable
    {
        private OleDBConnector conn;
        private PState ps;
        private ParameterKeeper pk;
        private RepOrderCollection rpc;
        private int nNumRowsInRep;
        private Double dTotalOrder;

        /// <summary>
        /// Only clears the order collection. The connector, state and parameters stay null until
        /// they are assigned through the properties.
        /// </summary>
        public AppKit()
        {
            rpc = null;
        }

        protected virtual void Dispose(bool disposing)
        {
			if(disposing){
				// если disposing равно true, то вызывается из метода Dispose.
				// Освобождаем управляемые ресурсы
			}else{
				// если disposing равно false, то вызывается из финализатора.
			}
        }

        public RepOrderCollection RepCollection 
        {
            get { return rpc; }
            set { rpc = value; }
        }
        public int NumRowsInRep 
        {
            get { return nNumRowsInRep; }
            set { nNumRowsInRep = value; }
        }
        public Double TotalOrder {
            get { return dTotalOrder; }
            set { dTotalOrder = value; }
        }
        public OleDBConnector OleDBConnector {
            get { return conn; }
            set { conn = value; }
        }
        /// <summary>
        /// Order's constructor takes this PState and sets it to Idle, so an Order and anyone
        /// reading AppKit.State share one progress object.
        /// </summary>
        public PState State 
        {
            get { return ps; }
            set { ps = value; }
        }
        public ParameterKeeper ParameterKeeper {
            get { return pk; }
            set { pk = value; }
        }
        #region Члены интерфейса IDisposable
        public void Dispose()
        {
			Dispose(true);
			System.GC.SuppressFinalize(this); 
        }
        #endregion
    }
}
