using System;
using dbutil;

namespace jalveto
{
	public class PState : IDisposable
	{
        private State state;
        private System.ValueType ps;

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
                System.Threading.Monitor.Enter(ps); 
                State a = (State)ps; 
                bool b = a.StopSignal; 
                System.Threading.Monitor.Exit(ps); 
                return b; 
            }
        }
        public int LineProcessed
        {
            get
            {
                System.Threading.Monitor.Enter(ps);
                State a = (State)ps;
                int b = a.LineProcessed;
                System.Threading.Monitor.Exit(ps);
                return b;
            }
        }
        public object ProcessState {
             get { 
                System.Threading.Monitor.Enter(ps); 
                State a = (State)ps; 
                object b = a.ProcessState; 
                System.Threading.Monitor.Exit(ps); 
                return b; 
            }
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
