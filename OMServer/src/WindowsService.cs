/*
 * Windows service shell that runs a Controller on its own thread from OnStart and stops it from
 * OnStop by interrupting that thread and waiting for it to finish.
 */
using System.ComponentModel;
using System.ServiceProcess;
using System.Threading;

namespace OMServer
{
    public class WindowsService : ServiceBase
    {
        private Controller _controller = null;
        private Thread _mainThreadController;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "OMService";
        }

        #endregion

        public WindowsService()
        {
            InitializeComponent();
        }

        protected override void OnStart( string[] args )
        {
            try
            {               
                // The service's own EventLog goes to the Controller; Run is started on a new
                // thread so OnStart can return promptly to the service control manager.
                _controller = new Controller( EventLog );
                _mainThreadController = new Thread( _controller.Run );                
                _mainThreadController.Start();
            }
            catch
            {
                throw;
            }
        }
        protected override void OnStop()
        {
            // Interrupt wakes the thread if it is blocked in a sleep or wait; Join then keeps
            // OnStop from returning until Run has ended.
            _mainThreadController.Interrupt();
            _mainThreadController.Join();
        }
    }
}
