/*
 * Starts one ModbusReader per configured device, up to the device count the licence allows, each
 * on its own thread, then blocks until its own thread is interrupted. While it waits, an
 * AlarmNotification stays attached. On interruption it detaches that notification, asks each
 * reader to stop, interrupts the reader threads and joins them.
 */
using System;
using System.Threading;
using ZallaLin;
using ZallaLin.GaldeRio;
using ZallaLin.Licence;

namespace OMServer
{
    /// <summary>
    /// ModbusController works the ModbusReaders
    /// </summary>
    public class ModbusController
    {
        private ModbusData _modbusData;
        private ModbusReader[] _aModbusReader;
        private Thread[] _aModbusReaderThread;
        private int _i32modbusCycleTime;

        public ModbusController()
        {
            _modbusData = ModbusData.Instance;
            // Both arrays are sized to every configured device, not to the licensed count, so
            // slots past the licence limit stay null, also in what GetModbusReader returns.
            _aModbusReader = new ModbusReader[ _modbusData.aDevice.Length ];
            _aModbusReaderThread = new Thread[ _modbusData.aDevice.Length ];
            ConfigXML.ReadModbusconfig( ref  _i32modbusCycleTime );
        }

        public ModbusReader[] GetModbusReader()
        {
            return _aModbusReader;
        }

        /// <summary>
        /// Run : works the ModbusReaders
        /// </summary>
        public void Run()
        {
            Licence licence = new Licence();
            Console.WriteLine("ModbusReader werden gestartet");
            int maxDevices = licence.GetCounterValue();
            
            // A negative counter is only reported here; the loop below then starts no readers,
            // because i >= maxDevices already holds at i = 0.
            if (maxDevices < 0)
            {
                ServerEventLog.AddWarning(licence.GetLastReturncode());
            }
            
            if (maxDevices < _modbusData.aDevice.Length)
            {
                string msg = string.Format("You can only access to max. {0} devices.", maxDevices);
                ServerEventLog.AddWarning(msg);
            }

            string MaxDevicesText = string.Format("LICENCE: max. {0} devices.", maxDevices);
            ServerEventLog.AddEvent(MaxDevicesText);


            for ( int i = 0; i < _modbusData.aDevice.Length; i++ )
            {
                // Example: 5 devices and a licence count of 3 start readers 0, 1 and 2 and leave
                // slots 3 and 4 null.
                if (i >= maxDevices)
                    break;

                // Port 502 is the standard Modbus TCP port.
                _aModbusReader[ i ] = new ModbusReader( _modbusData.aDevice[ i ].i32IPAddress, 502,  _modbusData.aDevice[ i ].u8ModbusID, 0, _modbusData.aDevice[ i ], _i32modbusCycleTime );                //create reader
                _aModbusReader[ i ].SetBackupOnOff( false );
                _aModbusReaderThread[ i ] = new Thread( _aModbusReader[ i ].Run );                        //start thread
                _aModbusReaderThread[ i ].Start();
            }
            
            Console.WriteLine( "Reader wurden gestartet" );
            ServerEventLog.AddEvent( "Modbus monitoring started" );

            AlarmNotification _alarmOn = new AlarmNotification();
            _alarmOn.Attach();
            
            try
            {
                // A timeout of -1 blocks without end; Interrupt from another thread raises
                // ThreadInterruptedException here, which the catch swallows so that shutdown can
                // start.
                Thread.Sleep( -1 );
            }
            catch ( Exception )
            {
                //ModbusController thread stopped
            }

            _alarmOn.Detach();

            //clean up  Reader and threads
            foreach ( ModbusReader mbr in _aModbusReader )
            {
                // Readers are told to stop first, then their threads are interrupted to wake any
                // blocking wait, and only after that are they joined.
                if ( mbr != null )
                    mbr.StopReader();
            }
            foreach ( Thread t in _aModbusReaderThread )
            {
                if ( t != null )
                    t.Interrupt();
            }

            foreach ( Thread t in _aModbusReaderThread )
            {
                if ( t != null )
                    t.Join();
            }

        }

    }




}
