/*
 * Connects a module's digital, analog and string signals to one BluOSGroup instance that addresses
 * players through 32 numbered slots. Input events each call one matching method on the group
 * object: a player-select press or release, play, pause, skip, a volume step, mute, or a new
 * volume level. Feedback flows the other way through two delegates that FunctionMain assigns. One
 * refreshes the master name, label, active flag, size and per-slot membership outputs; the other
 * copies a volume level to its feedback output. LogosSplusInitialize builds the signals and
 * handlers, LogosSimplSharpInitialize constructs the group object, and FunctionMain wires the
 * delegates and then calls Initialise.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_BLUOS_PLAYER_GROUPING_V1_5_2
{
    /// <summary>
    /// Holds one field per signal and parameter. The push, release and change handlers read the
    /// inputs, and FunctionMain and the two update callbacks write the outputs.
    /// </summary>
    public class UserModuleClass_BLUOS_PLAYER_GROUPING_V1_5_2 : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        Crestron.Logos.SplusObjects.DigitalInput CONFIGUREGROUP;
        Crestron.Logos.SplusObjects.DigitalInput DISSOLVEGROUP;
        Crestron.Logos.SplusObjects.DigitalInput GROUPPLAY;
        Crestron.Logos.SplusObjects.DigitalInput GROUPPAUSE;
        Crestron.Logos.SplusObjects.DigitalInput GROUPSKIPFWD;
        Crestron.Logos.SplusObjects.DigitalInput GROUPSKIPBACK;
        Crestron.Logos.SplusObjects.DigitalInput GROUPVOLSTEPUP2DB;
        Crestron.Logos.SplusObjects.DigitalInput GROUPVOLSTEPDOWN2DB;
        Crestron.Logos.SplusObjects.DigitalInput GROUPMUTEON;
        Crestron.Logos.SplusObjects.DigitalInput GROUPMUTEOFF;
        /// <summary>
        /// Thirty-two select inputs indexed 1 to 32; slot n stands for player n-1 in every call to
        /// the group object.
        /// </summary>
        InOutArray<DigitalInput> PLAYERSELECTED; //Digital
        Crestron.Logos.SplusObjects.AnalogInput GROUPVOLUME__POUND__; //Analog
        Crestron.Logos.SplusObjects.DigitalOutput GROUPACTIVE;
        /// <summary>
        /// Thirty-two membership outputs indexed 1 to 32, all rewritten together on each group
        /// update.
        /// </summary>
        InOutArray<DigitalOutput> PLAYERINGROUP; //Digital
        Crestron.Logos.SplusObjects.AnalogOutput GROUPSIZE__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput GROUPVOLUME_FB__POUND__;
        Crestron.Logos.SplusObjects.StringOutput GROUPMASTER__DOLLAR__;
        Crestron.Logos.SplusObjects.StringOutput GROUPLABEL__DOLLAR__;
        StringParameter NAMEORIP;
        UShortParameter ZONE;
        /// <summary>
        /// The single group object that every handler and both callbacks dereference; it is null
        /// until LogosSimplSharpInitialize assigns it.
        /// </summary>
        Ultamation.SimplSharp.BluOS.BluOSGroup G_BLUOS;
        SplusNVRAM _SplusNVRAM = null;
        /// <summary>
        /// Runs when any of the 32 PLAYERSELECTED inputs goes high. The event reports a 1-based
        /// array index, and AddPlayer receives that index minus one, so pressing input 3 calls
        /// AddPlayer(2) and input 1 calls AddPlayer(0).
        /// </summary>
        object PLAYERSELECTED_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                ushort INDEX = 0;
                
                
                __context__.SourceCodeLine = 108;
                INDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
                __context__.SourceCodeLine = 109;
                G_BLUOS . AddPlayer ( (ushort)( (INDEX - 1) )) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Mirrors the push handler with the same 1-based to 0-based shift, so releasing input 3 calls
    /// RemovePlayer(2) and add and remove always name the same slot.
    /// </summary>
    object PLAYERSELECTED_OnRelease_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            ushort INDEX = 0;
            
            
            __context__.SourceCodeLine = 115;
            INDEX = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
            __context__.SourceCodeLine = 116;
            G_BLUOS . RemovePlayer ( (ushort)( (INDEX - 1) )) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// This and the following push handlers each forward one press to a single group command. As in
/// every handler here, an exception goes to ObjectCatchHandler, and ObjectFinallyHandler runs
/// whether or not the call throws.
/// </summary>
object CONFIGUREGROUP_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 121;
        G_BLUOS . ConfigureGroup ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object DISSOLVEGROUP_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 126;
        G_BLUOS . DissolveGroup ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object GROUPPLAY_OnPush_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 132;
        G_BLUOS . Play ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object GROUPPAUSE_OnPush_5 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 133;
        G_BLUOS . Pause ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object GROUPSKIPFWD_OnPush_6 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 134;
        G_BLUOS . SkipFwd ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object GROUPSKIPBACK_OnPush_7 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 135;
        G_BLUOS . SkipBack ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// The volume step handlers call VolUp and VolDown with no argument, so the step size is not chosen
/// in this class.
/// </summary>
object GROUPVOLSTEPUP2DB_OnPush_8 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 136;
        G_BLUOS . VolUp ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object GROUPVOLSTEPDOWN2DB_OnPush_9 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 137;
        G_BLUOS . VolDown ( ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Mute on and mute off share MuteGroup, passing 1 to mute and 0 to unmute. Only the push edge is
/// handled, so releasing either input sends nothing.
/// </summary>
object GROUPMUTEON_OnPush_10 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 138;
        G_BLUOS . MuteGroup ( (ushort)( 1 )) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object GROUPMUTEOFF_OnPush_11 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 139;
        G_BLUOS . MuteGroup ( (ushort)( 0 )) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Fires on every change of the analog volume input and passes its raw 16-bit value to VolumeGroup,
/// with no range check or scaling in this class.
/// </summary>
object GROUPVOLUME__POUND___OnChange_12 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 140;
        G_BLUOS . VolumeGroup ( (ushort)( GROUPVOLUME__POUND__ .UshortValue )) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Callback assigned to UpdateGroupInformation. It takes no arguments and repaints all group
/// feedback by reading the group object's current properties, so every call rewrites every output,
/// changed or not.
/// </summary>
public void ONUPDATEGROUP ( ) 
    { 
    ushort I = 0;
    CrestronString STR;
    // One ASCII buffer created with a 255-character capacity is reused for both string outputs. It
    // is filled with the master name and sent, then overwritten with the group name and sent
    // again.
    STR  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 255, this );
    
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 146;
        STR  .UpdateValue ( G_BLUOS . GroupMaster . ToString ()  ) ; 
        __context__.SourceCodeLine = 147;
        GROUPMASTER__DOLLAR__  .UpdateValue ( STR  ) ; 
        __context__.SourceCodeLine = 148;
        STR  .UpdateValue ( G_BLUOS . GroupName . ToString ()  ) ; 
        __context__.SourceCodeLine = 149;
        GROUPLABEL__DOLLAR__  .UpdateValue ( STR  ) ; 
        __context__.SourceCodeLine = 150;
        GROUPACTIVE  .Value = (ushort) ( G_BLUOS.GroupIsActive ) ; 
        __context__.SourceCodeLine = 151;
        GROUPSIZE__POUND__  .Value = (ushort) ( G_BLUOS.GroupSize ) ; 
        __context__.SourceCodeLine = 153;
        ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
        ushort __FN_FOREND_VAL__1 = (ushort)32; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1)
            { 
            __context__.SourceCodeLine = 155;
            PLAYERINGROUP [ I]  .Value = (ushort) ( G_BLUOS.IsPlayerInGroup( (ushort)( (I - 1) )) ) ; 
            __context__.SourceCodeLine = 153;
            }
        
        
    }
    finally { ObjectFinallyHandler( ); }
    
}
    
/// <summary>
/// Callback assigned to UpdateGroupVolume. It copies the value it is given straight to the volume
/// feedback output without reading the group object.
/// </summary>
public void ONUPDATEGROUPVOLUME ( ushort VAL ) 
    { 
    
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 159;
        GROUPVOLUME_FB__POUND__  .Value = (ushort) ( VAL ) ; 
        
    }
    finally { ObjectFinallyHandler( ); }
    
}
    
/// <summary>
/// Startup routine. It shows "Unknown" as the master until ONUPDATEGROUP first overwrites it, then
/// attaches both callbacks before calling Initialise, so the delegates are already set when
/// initialisation runs.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        __context__.SourceCodeLine = 167;
        GROUPMASTER__DOLLAR__  .UpdateValue ( "Unknown"  ) ; 
        __context__.SourceCodeLine = 169;
        G_BLUOS . UpdateGroupInformation = new Ultamation.SimplSharp.BluOS.BluOSGroup.SPlusDelegate( ONUPDATEGROUP ) ; 
        __context__.SourceCodeLine = 170;
        G_BLUOS . UpdateGroupVolume = new Ultamation.SimplSharp.BluOS.BluOSGroup.SPlusIntegerDelegate( ONUPDATEGROUPVOLUME ) ; 
        __context__.SourceCodeLine = 172;
        // Passes the NAMEORIP parameter as a .NET string and ZONE's value as a ushort; both
        // parameters are registered in LogosSplusInitialize.
        G_BLUOS . Initialise ( NAMEORIP .ToSimplSharpString(), (ushort)( ZONE  .Value )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, an integer flag rather than a bool.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
/// <summary>
/// Creates every input, output and parameter and registers each in its list under the index
/// constants at the end of the class. Handlers are attached only after all signals exist, and the
/// NVRAM object is set up last.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    CONFIGUREGROUP = new Crestron.Logos.SplusObjects.DigitalInput( CONFIGUREGROUP__DigitalInput__, this );
    m_DigitalInputList.Add( CONFIGUREGROUP__DigitalInput__, CONFIGUREGROUP );
    
    DISSOLVEGROUP = new Crestron.Logos.SplusObjects.DigitalInput( DISSOLVEGROUP__DigitalInput__, this );
    m_DigitalInputList.Add( DISSOLVEGROUP__DigitalInput__, DISSOLVEGROUP );
    
    GROUPPLAY = new Crestron.Logos.SplusObjects.DigitalInput( GROUPPLAY__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPPLAY__DigitalInput__, GROUPPLAY );
    
    GROUPPAUSE = new Crestron.Logos.SplusObjects.DigitalInput( GROUPPAUSE__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPPAUSE__DigitalInput__, GROUPPAUSE );
    
    GROUPSKIPFWD = new Crestron.Logos.SplusObjects.DigitalInput( GROUPSKIPFWD__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPSKIPFWD__DigitalInput__, GROUPSKIPFWD );
    
    GROUPSKIPBACK = new Crestron.Logos.SplusObjects.DigitalInput( GROUPSKIPBACK__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPSKIPBACK__DigitalInput__, GROUPSKIPBACK );
    
    GROUPVOLSTEPUP2DB = new Crestron.Logos.SplusObjects.DigitalInput( GROUPVOLSTEPUP2DB__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPVOLSTEPUP2DB__DigitalInput__, GROUPVOLSTEPUP2DB );
    
    GROUPVOLSTEPDOWN2DB = new Crestron.Logos.SplusObjects.DigitalInput( GROUPVOLSTEPDOWN2DB__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPVOLSTEPDOWN2DB__DigitalInput__, GROUPVOLSTEPDOWN2DB );
    
    GROUPMUTEON = new Crestron.Logos.SplusObjects.DigitalInput( GROUPMUTEON__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPMUTEON__DigitalInput__, GROUPMUTEON );
    
    GROUPMUTEOFF = new Crestron.Logos.SplusObjects.DigitalInput( GROUPMUTEOFF__DigitalInput__, this );
    m_DigitalInputList.Add( GROUPMUTEOFF__DigitalInput__, GROUPMUTEOFF );
    
    // The array is 1-based: slot i+1 gets signal index PLAYERSELECTED__DigitalInput__ + i, so the
    // 32 select inputs take indices 10 through 41, and each is also given the base index 10.
    PLAYERSELECTED = new Crestron.Logos.SplusObjects.InOutArray<DigitalInput>( 32, this );
    for( uint i = 0; i < 32; i++ )
    {
        PLAYERSELECTED[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( PLAYERSELECTED__DigitalInput__ + i, PLAYERSELECTED__DigitalInput__, this );
        m_DigitalInputList.Add( PLAYERSELECTED__DigitalInput__ + i, PLAYERSELECTED[i+1] );
    }
    
    GROUPACTIVE = new Crestron.Logos.SplusObjects.DigitalOutput( GROUPACTIVE__DigitalOutput__, this );
    m_DigitalOutputList.Add( GROUPACTIVE__DigitalOutput__, GROUPACTIVE );
    
    // Uses the same 1-based layout: slot i+1 gets output index 1 + i, so membership outputs occupy
    // 1 through 32, after GROUPACTIVE at 0.
    PLAYERINGROUP = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 32, this );
    for( uint i = 0; i < 32; i++ )
    {
        PLAYERINGROUP[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( PLAYERINGROUP__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( PLAYERINGROUP__DigitalOutput__ + i, PLAYERINGROUP[i+1] );
    }
    
    GROUPVOLUME__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( GROUPVOLUME__POUND____AnalogSerialInput__, this );
    m_AnalogInputList.Add( GROUPVOLUME__POUND____AnalogSerialInput__, GROUPVOLUME__POUND__ );
    
    GROUPSIZE__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( GROUPSIZE__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( GROUPSIZE__POUND____AnalogSerialOutput__, GROUPSIZE__POUND__ );
    
    GROUPVOLUME_FB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( GROUPVOLUME_FB__POUND____AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( GROUPVOLUME_FB__POUND____AnalogSerialOutput__, GROUPVOLUME_FB__POUND__ );
    
    GROUPMASTER__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( GROUPMASTER__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( GROUPMASTER__DOLLAR____AnalogSerialOutput__, GROUPMASTER__DOLLAR__ );
    
    GROUPLABEL__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( GROUPLABEL__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( GROUPLABEL__DOLLAR____AnalogSerialOutput__, GROUPLABEL__DOLLAR__ );
    
    ZONE = new UShortParameter( ZONE__Parameter__, this );
    m_ParameterList.Add( ZONE__Parameter__, ZONE );
    
    NAMEORIP = new Crestron.Logos.SplusObjects.StringParameter( NAMEORIP__Parameter__, this );
    m_ParameterList.Add( NAMEORIP__Parameter__, NAMEORIP );
    
    
    // The same push handler and the same release handler are attached to all 32 select inputs; the
    // handlers tell the slots apart only by the event's array index.
    for( uint i = 0; i < 32; i++ )
        PLAYERSELECTED[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAYERSELECTED_OnPush_0, false ) );
        
    for( uint i = 0; i < 32; i++ )
        PLAYERSELECTED[i+1].OnDigitalRelease.Add( new InputChangeHandlerWrapper( PLAYERSELECTED_OnRelease_1, false ) );
        
    CONFIGUREGROUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( CONFIGUREGROUP_OnPush_2, false ) );
    DISSOLVEGROUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( DISSOLVEGROUP_OnPush_3, false ) );
    GROUPPLAY.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPPLAY_OnPush_4, false ) );
    GROUPPAUSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPPAUSE_OnPush_5, false ) );
    GROUPSKIPFWD.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPSKIPFWD_OnPush_6, false ) );
    GROUPSKIPBACK.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPSKIPBACK_OnPush_7, false ) );
    GROUPVOLSTEPUP2DB.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPVOLSTEPUP2DB_OnPush_8, false ) );
    GROUPVOLSTEPDOWN2DB.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPVOLSTEPDOWN2DB_OnPush_9, false ) );
    GROUPMUTEON.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPMUTEON_OnPush_10, false ) );
    GROUPMUTEOFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( GROUPMUTEOFF_OnPush_11, false ) );
    GROUPVOLUME__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( GROUPVOLUME__POUND___OnChange_12, false ) );
    
    // The NVRAM structure declares no fields, so populating and assigning it stores nothing for
    // this module.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Constructs the group object that every handler and callback uses; FunctionMain later assigns
/// this instance's delegates and calls its Initialise.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    G_BLUOS  = new Ultamation.SimplSharp.BluOS.BluOSGroup();
    
    
}

public UserModuleClass_BLUOS_PLAYER_GROUPING_V1_5_2 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    

    
};
/// <summary>
/// Wrappers over CEvent and CMutex that turn each bool result into 1 or 0 for integer-based
/// callers.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

/// <summary>
/// Signal indices are numbered separately for each kind: digital inputs, analog inputs, digital
/// outputs, analog and string outputs, and parameters. The same number can therefore recur, as with
/// 0 for CONFIGUREGROUP, GROUPVOLUME#, GROUPACTIVE and GROUPSIZE#.
/// </summary>
const uint CONFIGUREGROUP__DigitalInput__ = 0;
const uint DISSOLVEGROUP__DigitalInput__ = 1;
const uint GROUPPLAY__DigitalInput__ = 2;
const uint GROUPPAUSE__DigitalInput__ = 3;
const uint GROUPSKIPFWD__DigitalInput__ = 4;
const uint GROUPSKIPBACK__DigitalInput__ = 5;
const uint GROUPVOLSTEPUP2DB__DigitalInput__ = 6;
const uint GROUPVOLSTEPDOWN2DB__DigitalInput__ = 7;
const uint GROUPMUTEON__DigitalInput__ = 8;
const uint GROUPMUTEOFF__DigitalInput__ = 9;
const uint PLAYERSELECTED__DigitalInput__ = 10;
const uint GROUPVOLUME__POUND____AnalogSerialInput__ = 0;
const uint GROUPACTIVE__DigitalOutput__ = 0;
const uint PLAYERINGROUP__DigitalOutput__ = 1;
/// <summary>
/// Analog and string outputs share one numbering: size is 0, volume feedback 1, master name 2 and
/// label 3.
/// </summary>
const uint GROUPSIZE__POUND____AnalogSerialOutput__ = 0;
const uint GROUPVOLUME_FB__POUND____AnalogSerialOutput__ = 1;
const uint GROUPMASTER__DOLLAR____AnalogSerialOutput__ = 2;
const uint GROUPLABEL__DOLLAR____AnalogSerialOutput__ = 3;
/// <summary>
/// Parameter indices start at 10, so NAMEORIP is 10 and ZONE is 11.
/// </summary>
const uint NAMEORIP__Parameter__ = 10;
const uint ZONE__Parameter__ = 11;

}
}
