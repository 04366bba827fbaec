/*
 * Connects a BluOS info object to SIMPL signals: it publishes a player count and, for each of up
 * to 32 slots, an online flag and a name, and passes names entered on 32 string inputs to the
 * library with their slot. FunctionMain assigns ONUPDATESYSTEMINFORMATION as the library's
 * UpdateSystemInformation callback and only then calls Initialise. The signal arrays are 1-based
 * while the library's indices are 0-based, so every crossing subtracts one. G_BLUOS is created in
 * LogosSimplSharpInitialize and shared by the input handler and the callback.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Ultamation.SimplSharp.BluOS;

namespace UserModule_BLUOS_SYSTEM_INFO_V1_5_2
{
    public class UserModuleClass_BLUOS_SYSTEM_INFO_V1_5_2 : SplusObject
    {
        private const uint FIXEDPLAYERNAME__AnalogSerialInput__ = 0u;
        private const uint PLAYERONLINE__DigitalOutput__ = 0u;
        private const uint TOTALPLAYERS__POUND____AnalogSerialOutput__ = 0u;
        /// <summary>
        /// PLAYERNAME starts at 1, so its 32 outputs take numbers 1 to 32 and follow TOTALPLAYERS
        /// at 0 in the same analog/serial output numbering.
        /// </summary>
        private const uint PLAYERNAME__AnalogSerialOutput__ = 1u;
        private InOutArray<StringInput> FIXEDPLAYERNAME;
        private InOutArray<DigitalOutput> PLAYERONLINE;

        private AnalogOutput TOTALPLAYERS__POUND__;
        private InOutArray<StringOutput> PLAYERNAME;

        private BluOSInfo G_BLUOS;
        private SplusNVRAM _SplusNVRAM;


        /// <summary>
        /// Runs for a change on any of the 32 FIXEDPLAYERNAME inputs; exceptions go to
        /// ObjectCatchHandler and the finally handler always runs.
        /// </summary>
        private object FIXEDPLAYERNAME_OnChange_0(object __EventInfo__)

        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {

                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                ushort INDEX = (ushort)0;
                __context__.SourceCodeLine = 81;
                // The changed input's 1-based position identifies the slot. For example, a change
                // on input 3 gives INDEX 3, and slot 2 is passed to the library.
                INDEX = (ushort)(Functions.GetLastModifiedArrayIndex(__SignalEventArg__));
                __context__.SourceCodeLine = 82;
                G_BLUOS.IdentifySlotByName((ushort)((INDEX) - (1)), ((CrestronString)FIXEDPLAYERNAME[ INDEX ]).ToSimplSharpString());

            }
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;

        }

        /// <summary>
        /// Callback invoked by G_BLUOS with the current player count. It writes the count, then
        /// copies online state and name for each slot from 1 to COUNT.
        /// </summary>
        public void ONUPDATESYSTEMINFORMATION(ushort COUNT)
        {
            CrestronString TEMPNAME;
            TEMPNAME  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 255, this );

            ushort I = 0;
            try
            {
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();

                __context__.SourceCodeLine = 89;
                // Outputs above COUNT are not touched, so they keep whatever values they last
                // held.
                TOTALPLAYERS__POUND__  .Value = (ushort) (COUNT) ; 
                __context__.SourceCodeLine = 91;
                {
                    ushort __FN_FORSTART_VAL__1 = (ushort)1;
                    ushort __FN_FOREND_VAL__1 = (ushort)COUNT;
                    int __FN_FORSTEP_VAL__1 = 1;
                    for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0) ? ((I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1)) : ((I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1)); I  += (ushort)__FN_FORSTEP_VAL__1) 
                    { 
                        __context__.SourceCodeLine = 93;
                        PLAYERONLINE[ I ]  .Value = (ushort) (G_BLUOS.GetPlayerOnlineStateByIndex((ushort)((I) - (1)))) ; 
                        __context__.SourceCodeLine = 94;
                        // The name is fetched into TEMPNAME first and then pushed with
                        // UpdateValue, rather than assigned to the output directly.
                        TEMPNAME  = (CrestronString) G_BLUOS.GetPlayerNameByIndex((ushort)((I) - (1))).ToString() ; 
                        __context__.SourceCodeLine = 95;
                        PLAYERNAME [ I]  .UpdateValue ( TEMPNAME  ) ; 
                        __context__.SourceCodeLine = 91;
                    } 
                }
                
                
            }
            finally { ObjectFinallyHandler(); }
            
        }
        
    /// <summary>
    /// Builds each 32-element signal array, fills positions 1 to 32, and registers each signal
    /// under its number so the framework can route it.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM(this);
        
        FIXEDPLAYERNAME = new InOutArray<StringInput>( 32, this );
        for( uint i = 0; i < 32; i++ )
        {
            FIXEDPLAYERNAME[i+1] = new StringInput( FIXEDPLAYERNAME__AnalogSerialInput__ + i, FIXEDPLAYERNAME__AnalogSerialInput__, 64, this );
            m_StringInputList.Add( FIXEDPLAYERNAME__AnalogSerialInput__ + i, FIXEDPLAYERNAME[i+1] );
        }
        
        PLAYERONLINE = new InOutArray<DigitalOutput>( 32, this );
        for( uint i = 0; i < 32; i++ )
        {
            PLAYERONLINE[i+1] = new DigitalOutput( PLAYERONLINE__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( PLAYERONLINE__DigitalOutput__ + i, PLAYERONLINE[i+1] );
        }
        
        PLAYERNAME = new InOutArray<StringOutput>( 32, this );
        for( uint i = 0; i < 32; i++ )
        {
            PLAYERNAME[i+1] = new StringOutput( PLAYERNAME__AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( PLAYERNAME__AnalogSerialOutput__ + i, PLAYERNAME[i+1] );
        }
        
        
        TOTALPLAYERS__POUND__ = new AnalogOutput( TOTALPLAYERS__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( TOTALPLAYERS__POUND____AnalogSerialOutput__, TOTALPLAYERS__POUND__ );
        
        
        // One handler instance serves all 32 inputs; GetLastModifiedArrayIndex inside it tells
        // which input fired.
        for( uint i = 0; i < 32; i++ )
            FIXEDPLAYERNAME[i+1].OnSerialChange.Add( new InputChangeHandlerWrapper( FIXEDPLAYERNAME_OnChange_0, false ) );
            
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // The NVRAM structure declares no fields, so no values are kept in it.
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Creates the shared G_BLUOS instance before FunctionMain wires and initialises it.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        G_BLUOS  = new BluOSInfo();
        
        
    }
    
    public UserModuleClass_BLUOS_SYSTEM_INFO_V1_5_2 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    private static CCriticalSection g_criticalSection = new CCriticalSection();
    
    
    
    /// <summary>
    /// Returns 1 or 0 instead of a bool, in the integer form S+ code uses.
    /// </summary>
    public int IsNull(object obj){ if ( obj == null ) return 1; else return 0; }
    
    /// <summary>
    /// Wrapper that turns the bool results of the base event methods into 1 or 0 for integer-based
    /// callers.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ){ return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Same 1 or 0 conversion for the mutex wait.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex()  { return base.WaitForMutex() ? 1 : 0; }
    }
    
     public override object FunctionMain (  object __obj__ ) 
        { 
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                __context__.SourceCodeLine = 106;
                // The callback is assigned before Initialise, so any update the library raises
                // from then on has a handler.
                G_BLUOS.UpdateSystemInformation = new BluOSInfo.SPlusIntegerDelegate(ONUPDATESYSTEMINFORMATION);
                __context__.SourceCodeLine = 108;
                G_BLUOS.Initialise();
            }
            
            catch (Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            
        }
        
        
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    }
    
}
}
