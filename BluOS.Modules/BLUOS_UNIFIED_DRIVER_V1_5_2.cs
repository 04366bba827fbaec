/*
 * Bridges a control program's signals to a BluOSClient held in G_BLUOS. Incoming pushes, analog
 * changes and serial changes go to event handlers, and each handler forwards the value to a
 * G_BLUOS method: transport, volume, presets, browsing, input selection or raw CRPC text. In the
 * other direction, FunctionMain assigns the module's public methods to the client's delegate
 * fields, so the client can call back into this class to drive feedback outputs.
 * LogosSplusInitialize builds and registers every signal and wires the handlers.
 * LogosSimplSharpInitialize creates the client, which FunctionMain and every handler then use.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;                          	// For Basic SIMPL# Classes
using UserModule_BLUOS_UNIFIED_DRIVER_V1_5_2;

using Ultamation.SimplSharp.BluOS;   // BluOS driver

namespace UserModule_BLUOS_UNIFIED_DRIVER_V1_5_2
{
    /// <summary>
    /// One instance is one module. Its fields are the module's signals, and its methods are either
    /// input handlers, which read a signal and call G_BLUOS, or callbacks, which G_BLUOS invokes to
    /// write outputs. The two directions share no state except the feedback outputs themselves.
    /// PLAYPAUSE is the one handler that reads output state back.
    /// </summary>
    public class UserModuleClass_BLUOS_UNIFIED_DRIVER_V1_5_2 : SplusObject
    {
        /// <summary>
        /// Static, so a single lock object is shared by every instance of this module class in the
        /// process rather than one per module.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Digital input join numbers, used as keys in m_DigitalInputList. They run 0 to 20 for
        /// single inputs. BROWSE_SELECT starts at 21 and its 20 elements take 21 to 40, so any new
        /// single input must be numbered from 41 upward to avoid colliding with that range.
        /// </summary>
        const uint INITIALISE__DigitalInput__ = 0;
        const uint DEBUG__DigitalInput__ = 1;
        const uint PLAY__DigitalInput__ = 2;
        const uint PAUSE__DigitalInput__ = 3;
        const uint PLAYPAUSE__DigitalInput__ = 4;
        const uint SKIP_BACK__DigitalInput__ = 5;
        const uint SKIP_FWD__DigitalInput__ = 6;
        const uint MUTE_ON__DigitalInput__ = 7;
        const uint MUTE_OFF__DigitalInput__ = 8;
        const uint REPEAT_ALL__DigitalInput__ = 9;
        const uint REPEAT_TRACK__DigitalInput__ = 10;
        const uint REPEAT_OFF__DigitalInput__ = 11;
        const uint SHUFFLE_ON__DigitalInput__ = 12;
        const uint SHUFFLE_OFF__DigitalInput__ = 13;
        const uint BROWSE_TOP__DigitalInput__ = 14;
        const uint BROWSE_BACK__DigitalInput__ = 15;
        const uint BROWSE_FIRST_PAGE__DigitalInput__ = 16;
        const uint BROWSE_PREV_PAGE__DigitalInput__ = 17;
        const uint BROWSE_NEXT_PAGE__DigitalInput__ = 18;
        const uint BROWSE_LAST_PAGE__DigitalInput__ = 19;
        const uint PRESETS_SELECT__DigitalInput__ = 20;
        const uint BROWSE_SELECT__DigitalInput__ = 21;
        /// <summary>
        /// Analog and serial inputs share one numbering. Analog inputs use 0 to 6 and string inputs
        /// use 7 to 10, and each kind is registered in its own list under these keys.
        /// </summary>
        const uint BROWSE_PAGE_SIZE__POUND____AnalogSerialInput__ = 0;
        const uint ITEM_NUMBER_CURRENT__POUND____AnalogSerialInput__ = 1;
        const uint BROWSE_PAGE_CURRENT__POUND____AnalogSerialInput__ = 2;
        const uint MENU_SLIDER__POUND____AnalogSerialInput__ = 3;
        const uint VOLUME__POUND____AnalogSerialInput__ = 4;
        const uint RECALL_PRESET__POUND____AnalogSerialInput__ = 5;
        const uint INDEXEDINPUTSELECT__POUND____AnalogSerialInput__ = 6;
        const uint NAMEDINPUTSELECT__DOLLAR____AnalogSerialInput__ = 7;
        const uint LANGUAGE_CODE__DOLLAR____AnalogSerialInput__ = 8;
        const uint CRPC_TO_DEVICE__DOLLAR____AnalogSerialInput__ = 9;
        const uint BROWSE_QUERY__DOLLAR____AnalogSerialInput__ = 10;
        /// <summary>
        /// Digital output join numbers. The three 20-wide arrays take 15 to 34, 35 to 54 and 55 to
        /// 74. Each base constant is the previous base plus 20, so resizing one array means
        /// shifting the bases that follow it.
        /// </summary>
        const uint IS_OFFLINE_FB__DigitalOutput__ = 0;
        const uint IS_BUSY_FB__DigitalOutput__ = 1;
        const uint IS_PLAYING_FB__DigitalOutput__ = 2;
        const uint IS_PAUSED_FB__DigitalOutput__ = 3;
        const uint IS_STOPPED_FB__DigitalOutput__ = 4;
        const uint IS_STREAMING_FB__DigitalOutput__ = 5;
        const uint IS_CONNECTING_FB__DigitalOutput__ = 6;
        const uint VOLUME_IS_FIXED_FB__DigitalOutput__ = 7;
        const uint MUTE_ON_FB__DigitalOutput__ = 8;
        const uint MUTE_OFF_FB__DigitalOutput__ = 9;
        const uint REPEAT_ALL_FB__DigitalOutput__ = 10;
        const uint REPEAT_TRACK_FB__DigitalOutput__ = 11;
        const uint REPEAT_OFF_FB__DigitalOutput__ = 12;
        const uint SHUFFLE_ON_FB__DigitalOutput__ = 13;
        const uint SHUFFLE_OFF_FB__DigitalOutput__ = 14;
        const uint BROWSE_ITEM_VISIBILITY__DigitalOutput__ = 15;
        const uint BROWSE_ICON_VISIBILITY__DigitalOutput__ = 35;
        const uint INPUT_ICON_VISIBILITY__DigitalOutput__ = 55;
        /// <summary>
        /// Analog and serial outputs also share one numbering. Single outputs use 0 to 18. The five
        /// string arrays then start at 19, 39, 59, 79 and 99, each 20 wide, so INPUT_ICON ends at
        /// 118.
        /// </summary>
        const uint BROWSE_LIST_SIZE__POUND____AnalogSerialOutput__ = 0;
        const uint PAGE_NUMBER_MAX__POUND____AnalogSerialOutput__ = 1;
        const uint PAGE_NUMBER_CURRENT__POUND____AnalogSerialOutput__ = 2;
        const uint PAGE_ITEM_INDEX__POUND____AnalogSerialOutput__ = 3;
        const uint MENU_ITEM_COUNT__POUND____AnalogSerialOutput__ = 4;
        const uint MENU_SLIDER_FB__POUND____AnalogSerialOutput__ = 5;
        const uint BROWSE_LIST_TITLE__DOLLAR____AnalogSerialOutput__ = 6;
        const uint BROWSE_LIST_SUBTITLE__DOLLAR____AnalogSerialOutput__ = 7;
        const uint VOLUME_FB__POUND____AnalogSerialOutput__ = 8;
        const uint VOLUME_DB_FB__POUND____AnalogSerialOutput__ = 9;
        const uint CURRENT_SECS_FB__POUND____AnalogSerialOutput__ = 10;
        const uint TOTAL_SECS_FB__POUND____AnalogSerialOutput__ = 11;
        const uint PLAYER_NAME__DOLLAR____AnalogSerialOutput__ = 12;
        const uint PLAYER_ICON_URL__DOLLAR____AnalogSerialOutput__ = 13;
        const uint NOW_PLAYING_LINE1__DOLLAR____AnalogSerialOutput__ = 14;
        const uint NOW_PLAYING_LINE2__DOLLAR____AnalogSerialOutput__ = 15;
        const uint NOW_PLAYING_LINE3__DOLLAR____AnalogSerialOutput__ = 16;
        const uint NOW_PLAYING_URL__DOLLAR____AnalogSerialOutput__ = 17;
        const uint CRPC_FROM_DEVICE__DOLLAR____AnalogSerialOutput__ = 18;
        const uint BROWSE_ITEM__DOLLAR____AnalogSerialOutput__ = 19;
        const uint BROWSE_ICON__DOLLAR____AnalogSerialOutput__ = 39;
        const uint BROWSE_INFO_LINE__DOLLAR____AnalogSerialOutput__ = 59;
        const uint INPUT__DOLLAR____AnalogSerialOutput__ = 79;
        const uint INPUT_ICON__DOLLAR____AnalogSerialOutput__ = 99;
        /// <summary>
        /// Parameter numbers start at 10, after the signal numbering. The fields holding these
        /// values are read only in the INITIALISE handler.
        /// </summary>
        const uint NAMEORIP__Parameter__ = 10;
        const uint ZONE__Parameter__ = 11;
        const uint CRPCPORT__Parameter__ = 12;
        const uint ADAPTER__Parameter__ = 13;
        const uint LANGUAGE__Parameter__ = 14;
        
        /// <summary>
        /// Signal fields stay null until LogosSplusInitialize assigns them. No handler or callback
        /// here can run before that, because the handlers are attached in that same method.
        /// </summary>
        DigitalInput INITIALISE;
        DigitalInput DEBUG;
        DigitalInput PLAY;
        DigitalInput PAUSE;
        DigitalInput PLAYPAUSE;
        DigitalInput SKIP_BACK;
        DigitalInput SKIP_FWD;
        DigitalInput MUTE_ON;
        DigitalInput MUTE_OFF;
        DigitalInput REPEAT_ALL;
        DigitalInput REPEAT_TRACK;
        DigitalInput REPEAT_OFF;
        DigitalInput SHUFFLE_ON;
        DigitalInput SHUFFLE_OFF;
        DigitalInput BROWSE_TOP;
        DigitalInput BROWSE_BACK;
        DigitalInput BROWSE_FIRST_PAGE;
        DigitalInput BROWSE_PREV_PAGE;
        DigitalInput BROWSE_NEXT_PAGE;
        DigitalInput BROWSE_LAST_PAGE;
        DigitalInput PRESETS_SELECT;
        /// <summary>
        /// Twenty browse-row buttons. The elements are stored at indices 1 to 20, and the push and
        /// release handlers convert the pressed index to a zero-based row.
        /// </summary>
        InOutArray<DigitalInput> BROWSE_SELECT;
        /// <summary>
        /// Set up and registered in LogosSplusInitialize, but no change handler is attached here,
        /// so value changes on this input do not reach G_BLUOS from this class.
        /// </summary>
        AnalogInput BROWSE_PAGE_SIZE__POUND__;
        AnalogInput ITEM_NUMBER_CURRENT__POUND__;
        AnalogInput BROWSE_PAGE_CURRENT__POUND__;
        AnalogInput MENU_SLIDER__POUND__;
        AnalogInput VOLUME__POUND__;
        AnalogInput RECALL_PRESET__POUND__;
        AnalogInput INDEXEDINPUTSELECT__POUND__;
        StringInput NAMEDINPUTSELECT__DOLLAR__;
        StringInput LANGUAGE_CODE__DOLLAR__;
        StringInput CRPC_TO_DEVICE__DOLLAR__;
        StringInput BROWSE_QUERY__DOLLAR__;
        DigitalOutput IS_OFFLINE_FB;
        DigitalOutput IS_BUSY_FB;
        DigitalOutput IS_PLAYING_FB;
        DigitalOutput IS_PAUSED_FB;
        DigitalOutput IS_STOPPED_FB;
        DigitalOutput IS_STREAMING_FB;
        DigitalOutput IS_CONNECTING_FB;
        DigitalOutput VOLUME_IS_FIXED_FB;
        DigitalOutput MUTE_ON_FB;
        DigitalOutput MUTE_OFF_FB;
        DigitalOutput REPEAT_ALL_FB;
        DigitalOutput REPEAT_TRACK_FB;
        DigitalOutput REPEAT_OFF_FB;
        DigitalOutput SHUFFLE_ON_FB;
        DigitalOutput SHUFFLE_OFF_FB;
        /// <summary>
        /// Per-row visibility flags, written by the visibility callbacks at IDX + 1, so a
        /// zero-based row 0 from the client lands on element 1.
        /// </summary>
        InOutArray<DigitalOutput> BROWSE_ITEM_VISIBILITY;
        InOutArray<DigitalOutput> BROWSE_ICON_VISIBILITY;
        InOutArray<DigitalOutput> INPUT_ICON_VISIBILITY;
        /// <summary>
        /// Set up and registered in LogosSplusInitialize, but none of this class's callbacks writes
        /// to it.
        /// </summary>
        AnalogOutput BROWSE_LIST_SIZE__POUND__;
        AnalogOutput PAGE_NUMBER_MAX__POUND__;
        AnalogOutput PAGE_NUMBER_CURRENT__POUND__;
        AnalogOutput PAGE_ITEM_INDEX__POUND__;
        AnalogOutput MENU_ITEM_COUNT__POUND__;
        AnalogOutput MENU_SLIDER_FB__POUND__;
        StringOutput BROWSE_LIST_TITLE__DOLLAR__;
        StringOutput BROWSE_LIST_SUBTITLE__DOLLAR__;
        AnalogOutput VOLUME_FB__POUND__;
        AnalogOutput VOLUME_DB_FB__POUND__;
        AnalogOutput CURRENT_SECS_FB__POUND__;
        AnalogOutput TOTAL_SECS_FB__POUND__;
        StringOutput PLAYER_NAME__DOLLAR__;
        StringOutput PLAYER_ICON_URL__DOLLAR__;
        StringOutput NOW_PLAYING_LINE1__DOLLAR__;
        StringOutput NOW_PLAYING_LINE2__DOLLAR__;
        StringOutput NOW_PLAYING_LINE3__DOLLAR__;
        StringOutput NOW_PLAYING_URL__DOLLAR__;
        StringOutput CRPC_FROM_DEVICE__DOLLAR__;
        /// <summary>
        /// Per-row string outputs for the browse list and the input list, 20 rows each, addressed
        /// the same way as the visibility arrays: zero-based index from the client plus 1.
        /// </summary>
        InOutArray<StringOutput> BROWSE_ITEM__DOLLAR__;
        InOutArray<StringOutput> BROWSE_ICON__DOLLAR__;
        InOutArray<StringOutput> BROWSE_INFO_LINE__DOLLAR__;
        InOutArray<StringOutput> INPUT__DOLLAR__;
        InOutArray<StringOutput> INPUT_ICON__DOLLAR__;
        /// <summary>
        /// Configuration values read once per INITIALISE push and handed to G_BLUOS.Initialise.
        /// Changing them has no effect until INITIALISE is pushed again.
        /// </summary>
        StringParameter NAMEORIP;
        UShortParameter ZONE;
        UShortParameter CRPCPORT;
        UShortParameter ADAPTER;
        StringParameter LANGUAGE;
        
        /// <summary>
        /// Created in LogosSimplSharpInitialize. Every handler and FunctionMain dereference it, so
        /// they rely on that method having run first.
        /// </summary>
        BluOSClient G_BLUOS;
        
        /// <summary>
        /// Assigned in LogosSplusInitialize and then exposed through the base class's NVRAM
        /// property.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Has no fields, so this module keeps no values in NVRAM. The type exists only so an
        /// instance can be created and registered.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        }
        
        /// <summary>
        /// Starts the client connection using the module parameters. Pushing it again repeats the
        /// call with the current parameter values.
        /// </summary>
        object INITIALISE_OnPush_0(Object __EventInfo__)
        
            { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(Push);
                __context__.SourceCodeLine = 161;
                // The argument order differs from the parameter declaration order: CRPCPORT,
                // ADAPTER, NAMEORIP, ZONE, then LANGUAGE. The two string parameters are converted
                // to SimplSharp strings and the ushort parameters are cast down. Reordering this
                // call would pass the wrong values to Initialise.
                G_BLUOS . Initialise ( (ushort)( CRPCPORT  .Value ), (ushort)( ADAPTER  .Value ), ((CrestronString) ( NAMEORIP )).ToSimplSharpString(), (ushort)( ZONE  .Value ), ((CrestronString) ( LANGUAGE )).ToSimplSharpString() ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(Push); }
            return this;
            
        }
        
    
    /// <summary>
    /// While DEBUG is held, debugging is switched on with 1. The client is then asked to list its
    /// discovered devices. The release handler switches debugging back off, so DEBUG behaves as a
    /// momentary switch.
    /// </summary>
    object DEBUG_OnPush_1(Object __EventInfo__)
    
        { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(Push);
            __context__.SourceCodeLine = 163;
            // Debug must be enabled before ListDiscoveredDevices, so the listing happens while
            // debugging is on.
            G_BLUOS . Debug ( (ushort)( 1 )) ; 
            __context__.SourceCodeLine = 163;
            G_BLUOS . ListDiscoveredDevices ( ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(Push); }
        return this;
        
    }
    
/// <summary>
/// Passes 0 to turn debugging off, pairing with the 1 sent on push.
/// </summary>
object DEBUG_OnRelease_2(Object __EventInfo__)

    { SignalEventArgs Release = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Release);
        __context__.SourceCodeLine = 164;
        G_BLUOS . Debug ( (ushort)( 0 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Release); }
    return this;
    
}

/// <summary>
/// Sends a play request. Playing feedback comes back only through ONUPDATEDEVICESTATE, not from
/// this handler.
/// </summary>
object PLAY_OnPush_3(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 166;
        G_BLUOS . DirectPlay ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object PAUSE_OnPush_4(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 167;
        G_BLUOS . DirectPause ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Toggles play and pause using the last state the client reported rather than a local flag. This
/// handler depends on ONUPDATEDEVICESTATE having updated IS_PLAYING_FB and IS_STREAMING_FB.
/// </summary>
object PLAYPAUSE_OnPush_5(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 169;
        // Playing or streaming counts as running. With state 1 or 4 from the client, one of these
        // outputs is high and the push pauses. With state 2, 3, 5 or any other value, both are low
        // and the push plays.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (  ( Functions.TestForTrue  ( (IS_PLAYING_FB  .Value)  ) ) || ( Functions.TestForTrue  ( (IS_STREAMING_FB  .Value)  ) ) ) ))  ) 
            {__context__.SourceCodeLine = 169;
            G_BLUOS . DirectPause ( ) ; }
        
        else 
            {__context__.SourceCodeLine = 169;
            G_BLUOS . DirectPlay ( ) ; }
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Skip back and skip forward forward the push with no argument. Track position and title feedback
/// arrive later through the device callbacks.
/// </summary>
object SKIP_BACK_OnPush_6(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 170;
        G_BLUOS . DirectSkipBack ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object SKIP_FWD_OnPush_7(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 171;
        G_BLUOS . DirectSkipFwd ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Mute on sends 1 and mute off sends 0. ONUPDATEDEVICEMUTE reads the same 1 and 0 encoding to set
/// the paired feedback outputs.
/// </summary>
object MUTE_ON_OnPush_8(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 173;
        G_BLUOS . DirectMute ( (ushort)( 1 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object MUTE_OFF_OnPush_9(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 174;
        G_BLUOS . DirectMute ( (ushort)( 0 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Repeat is encoded as 0 for all, 1 for track and 2 for off. ONUPDATEDEVICEREPEAT decodes the same
/// three values into REPEAT_ALL_FB, REPEAT_TRACK_FB and REPEAT_OFF_FB, so the two must be changed
/// together.
/// </summary>
object REPEAT_ALL_OnPush_10(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 176;
        G_BLUOS . DirectRepeat ( (ushort)( 0) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object REPEAT_TRACK_OnPush_11(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 177;
        G_BLUOS . DirectRepeat ( (ushort)( 1) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object REPEAT_OFF_OnPush_12(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 178;
        G_BLUOS . DirectRepeat ( (ushort)( 2) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Shuffle on sends 1 and off sends 0, matching ONUPDATEDEVICESHUFFLE, which sets SHUFFLE_ON_FB to
/// the state and SHUFFLE_OFF_FB to its complement.
/// </summary>
object SHUFFLE_ON_OnPush_13(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 180;
        G_BLUOS . DirectShuffle ( (ushort)( 1) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object SHUFFLE_OFF_OnPush_14(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 181;
        G_BLUOS . DirectShuffle ( (ushort)( 0) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Every analog change is sent as is, with no scaling or rate limiting here. A ramping slider
/// therefore produces one DirectVolume call per change. VOLUME_FB is updated only when the client
/// reports back.
/// </summary>
object VOLUME__POUND___OnChange_15(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 183;
        G_BLUOS . DirectVolume ( (ushort)( VOLUME__POUND__  .UshortValue )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Forwards the new analog value as the preset number. Because it fires on change, sending the same
/// preset number twice in a row does not produce a second call unless the value changes in between.
/// </summary>
object RECALL_PRESET__POUND___OnChange_16(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 185;
        G_BLUOS . RecallPreset ( (ushort)( RECALL_PRESET__POUND__  .UshortValue )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Passes raw CRPC text through to the client. This input is sized to 255 characters in
/// LogosSplusInitialize. Replies come back through CRPCMESSAGEOUTCALLBACK onto CRPC_FROM_DEVICE.
/// </summary>
object CRPC_TO_DEVICE__DOLLAR___OnChange_17(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 187;
        G_BLUOS . CrpcMessageIn ( ((CrestronString)CRPC_TO_DEVICE__DOLLAR__) .ToSimplSharpString() ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Passes the language code to the client at runtime. The input is sized to 4 characters, while the
/// LANGUAGE parameter is used only at INITIALISE.
/// </summary>
object LANGUAGE_CODE__DOLLAR___OnChange_18(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 189;
        G_BLUOS . SetLanguage ( ((CrestronString)LANGUAGE_CODE__DOLLAR__) .ToSimplSharpString() ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}


/// <summary>
/// Callback the client invokes with outgoing CRPC text. The text is copied into a CrestronString
/// owned by this module before the output is updated. Like every callback here, it has no catch
/// block, so an exception raised inside reaches the client's calling code after
/// ObjectFinallyHandler runs.
/// </summary>
public void CRPCMESSAGEOUTCALLBACK ( SimplSharpString CRPCOUT )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString CRPCOUTCopy;
        // Sized 255, the same as the CRPC input. The copy puts the client's SimplSharpString into
        // this module's string type before it reaches the output.
        CRPCOUTCopy = new CrestronString( 255, this );
        CRPCOUTCopy  .UpdateValue ( CRPCOUT  ) ; 
        __context__.SourceCodeLine = 194;
        CRPC_FROM_DEVICE__DOLLAR__  .UpdateValue ( CRPCOUTCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Receives the connection status from the client. FunctionMain sets IS_OFFLINE_FB to 1 at
/// start-up, so the output stays offline until this callback reports otherwise.
/// </summary>
public void ONUPDATECONNECTIONSTATUS ( ushort STATUS )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 198;
        // Inverts the status: STATUS 1 gives IS_OFFLINE_FB 0, and STATUS 0 gives 1.
        IS_OFFLINE_FB  .Value = (ushort) ( (1 - STATUS) ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// STATE is not used. When the client calls back, the name and icon URL are read from its
/// SpPlayerName and SpPlayerIconUrl properties and copied to the outputs.
/// </summary>
public void ONUPDATEDEVICEINFO ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 203;
        PLAYER_NAME__DOLLAR__  .UpdateValue ( G_BLUOS . SpPlayerName  ) ; 
        __context__.SourceCodeLine = 204;
        PLAYER_ICON_URL__DOLLAR__  .UpdateValue ( G_BLUOS . SpPlayerIconUrl  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Decodes one state number into five mutually exclusive flags: 1 playing, 2 paused, 3 stopped, 4
/// streaming, 5 connecting. For example, STATE 3 sets only IS_STOPPED_FB, and STATE 0 or any value
/// above 5 clears all five. PLAYPAUSE reads two of these flags.
/// </summary>
public void ONUPDATEDEVICESTATE ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 211;
        IS_PLAYING_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 1 )) ; 
        __context__.SourceCodeLine = 212;
        IS_PAUSED_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 2 )) ; 
        __context__.SourceCodeLine = 213;
        IS_STOPPED_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 3 )) ; 
        __context__.SourceCodeLine = 214;
        IS_STREAMING_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 4 )) ; 
        __context__.SourceCodeLine = 215;
        IS_CONNECTING_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 5 )) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Copies the reported volume straight to the output with no conversion. The value sent on VOLUME#
/// does not update this output; only this callback does.
/// </summary>
public void ONUPDATEDEVICEVOLUME ( ushort VAL )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 218;
        VOLUME_FB__POUND__  .Value = (ushort) ( VAL ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Copies the ushort as is. Any sign handling of the dB figure is left to whatever reads
/// VOLUME_DB_FB.
/// </summary>
public void ONUPDATEDEVICEVOLUMEDB ( ushort VAL )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 219;
        VOLUME_DB_FB__POUND__  .Value = (ushort) ( VAL ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Passes the state through unchanged, so the output follows whatever value the client sends.
/// </summary>
public void ONUPDATEDEVICEVOLUMEFIXED ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 220;
        VOLUME_IS_FIXED_FB  .Value = (ushort) ( STATE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Sets the on and off outputs as a pair. STATE 1 gives on 1 and off 0; STATE 0 gives on 0 and off
/// 1.
/// </summary>
public void ONUPDATEDEVICEMUTE ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 221;
        MUTE_ON_FB  .Value = (ushort) ( STATE ) ; 
        __context__.SourceCodeLine = 221;
        MUTE_OFF_FB  .Value = (ushort) ( (1 - STATE) ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Decodes 0, 1 and 2 into three exclusive flags, using the same codes the REPEAT_ALL, REPEAT_TRACK
/// and REPEAT_OFF handlers send. Any other value clears all three.
/// </summary>
public void ONUPDATEDEVICEREPEAT ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 224;
        REPEAT_ALL_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 0 )) ; 
        __context__.SourceCodeLine = 225;
        REPEAT_TRACK_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 1 )) ; 
        __context__.SourceCodeLine = 226;
        REPEAT_OFF_FB  .Value = (ushort) ( Functions.BoolToInt( STATE == 2 )) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Sets the paired outputs from a single state: 1 gives on 1 and off 0; 0 gives on 0 and off 1.
/// </summary>
public void ONUPDATEDEVICESHUFFLE ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 229;
        SHUFFLE_ON_FB  .Value = (ushort) ( STATE ) ; 
        __context__.SourceCodeLine = 229;
        SHUFFLE_OFF_FB  .Value = (ushort) ( (1 - STATE) ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Copies the play position to CURRENT_SECS_FB unchanged. Together with ONUPDATEDEVICELENGTH, which
/// fills TOTAL_SECS_FB, it supplies a progress display.
/// </summary>
public void ONUPDATEDEVICEPOSITION ( ushort VAL )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 230;
        CURRENT_SECS_FB__POUND__  .Value = (ushort) ( VAL ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Copies the track length to TOTAL_SECS_FB unchanged.
/// </summary>
public void ONUPDATEDEVICELENGTH ( ushort VAL )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 231;
        TOTAL_SECS_FB__POUND__  .Value = (ushort) ( VAL ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// The three now-playing text lines and the URL each copy into a 255-sized CrestronString first,
/// then update their own output. They differ only in the output written.
/// </summary>
public void ONUPDATEDEVICELINE1 ( SimplSharpString STR )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString STRCopy;
        STRCopy = new CrestronString( 255, this );
        STRCopy  .UpdateValue ( STR  ) ; 
        __context__.SourceCodeLine = 233;
        NOW_PLAYING_LINE1__DOLLAR__  .UpdateValue ( STRCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONUPDATEDEVICELINE2 ( SimplSharpString STR )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString STRCopy;
        STRCopy = new CrestronString( 255, this );
        STRCopy  .UpdateValue ( STR  ) ; 
        __context__.SourceCodeLine = 234;
        NOW_PLAYING_LINE2__DOLLAR__  .UpdateValue ( STRCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONUPDATEDEVICELINE3 ( SimplSharpString STR )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString STRCopy;
        STRCopy = new CrestronString( 255, this );
        STRCopy  .UpdateValue ( STR  ) ; 
        __context__.SourceCodeLine = 235;
        NOW_PLAYING_LINE3__DOLLAR__  .UpdateValue ( STRCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONUPDATEDEVICEURL ( SimplSharpString STR )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString STRCopy;
        STRCopy = new CrestronString( 255, this );
        STRCopy  .UpdateValue ( STR  ) ; 
        __context__.SourceCodeLine = 236;
        NOW_PLAYING_URL__DOLLAR__  .UpdateValue ( STRCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Writes a zero-based row index into the 1-based BROWSE_ITEM array: IDX 0 goes to element 1 and
/// IDX 19 to element 20. FunctionMain does not register this method with the client;
/// ONBROWSEITEMUPDATE writes the same outputs.
/// </summary>
public void ONUPDATELISTLINE ( ushort IDX , SimplSharpString STR )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString STRCopy;
        STRCopy = new CrestronString( 255, this );
        STRCopy  .UpdateValue ( STR  ) ; 
        __context__.SourceCodeLine = 238;
        // The + 1 converts the client's zero-based index to the array's 1-based storage set up in
        // LogosSplusInitialize.
        BROWSE_ITEM__DOLLAR__ [ (ushort) ( (IDX + 1) ) ]  .UpdateValue ( STRCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Sends the number of rows per browse page to the client. The outputs hold 20 rows, so rows beyond
/// 20 have nowhere to be shown.
/// </summary>
object BROWSE_PAGE_SIZE__POUND___OnChange_19(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 242;
        G_BLUOS . BrowsePageSize ( (ushort)( BROWSE_PAGE_SIZE__POUND__  .UshortValue )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Jumps directly to the page number on the analog input. BROWSE_FIRST_PAGE and BROWSE_LAST_PAGE
/// call the same BrowseToPage method with fixed numbers.
/// </summary>
object BROWSE_PAGE_CURRENT__POUND___OnChange_20(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 243;
        G_BLUOS . BrowseToPage ( (ushort)( BROWSE_PAGE_CURRENT__POUND__  .UshortValue )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Forwards the slider value for scrolling. The client reports its own position back through
/// ONMENUSLIDERUPDATED onto MENU_SLIDER_FB, a separate output.
/// </summary>
object MENU_SLIDER__POUND___OnChange_21(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 244;
        G_BLUOS . BrowseScroll ( (ushort)( MENU_SLIDER__POUND__  .UshortValue )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Selects an input by number. NAMEDINPUTSELECT selects by text instead.
/// </summary>
object INDEXEDINPUTSELECT__POUND___OnChange_22(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 245;
        G_BLUOS . InputSelect ( (ushort)( INDEXEDINPUTSELECT__POUND__  .UshortValue )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Selects an input by name. The input is sized to 32 characters in LogosSplusInitialize.
/// </summary>
object NAMEDINPUTSELECT__DOLLAR___OnChange_23(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 246;
        G_BLUOS . InputSelectByName ( ((CrestronString)NAMEDINPUTSELECT__DOLLAR__) .ToSimplSharpString() ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}

/// <summary>
/// Top and back each send a bare browse navigation request. The resulting list arrives through the
/// browse callbacks rather than from these handlers.
/// </summary>
object BROWSE_TOP_OnPush_24(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 248;
        G_BLUOS . BrowseTop ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object BROWSE_BACK_OnPush_25(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 249;
        G_BLUOS . BrowseBack ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Previous and next page step relative to the client's current page. BROWSE_PAGE_CURRENT sets an
/// absolute page.
/// </summary>
object BROWSE_PREV_PAGE_OnPush_26(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 251;
        G_BLUOS . BrowsePrevPage ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

object BROWSE_NEXT_PAGE_OnPush_27(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 252;
        G_BLUOS . BrowseNextPage ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// First page is page 1, so page numbering passed to BrowseToPage starts at 1.
/// </summary>
object BROWSE_FIRST_PAGE_OnPush_28(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 254;
        G_BLUOS . BrowseToPage ( (ushort)( 1 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Passes the fixed page number 100 to BrowseToPage, not a count read from PAGE_NUMBER_MAX.
/// </summary>
object BROWSE_LAST_PAGE_OnPush_29(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 255;
        G_BLUOS . BrowseToPage ( (ushort)( 100 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Requests the presets menu. Its contents arrive through the same browse callbacks as any other
/// list.
/// </summary>
object PRESETS_SELECT_OnPush_30(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        __context__.SourceCodeLine = 257;
        G_BLUOS . SelectPresetMenu ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Works out which of the 20 buttons was pressed and sends its zero-based row with a 1, pairing
/// with the release handler that sends 0. One handler is attached to all 20 elements.
/// </summary>
object BROWSE_SELECT_OnPush_31(Object __EventInfo__)

    { SignalEventArgs Push = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Push);
        ushort IDX = 0;
        
        
        __context__.SourceCodeLine = 262;
        // Returns the index of the element that raised this push. Elements live at 1 to 20, so
        // pressing the third button gives 3.
        IDX = (ushort) ( Functions.GetLastModifiedArrayIndex( Push ) ) ; 
        __context__.SourceCodeLine = 263;
        // Subtracts 1 to match the zero-based rows the client uses in its callbacks. Pressing
        // element 3 sends BrowseSelect(2, 1).
        G_BLUOS . BrowseSelect ( (ushort)( (IDX - 1) ), (ushort)( 1 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Push); }
    return this;
    
}

/// <summary>
/// Mirrors the push handler with a second argument of 0. Element 3 released sends BrowseSelect(2,
/// 0).
/// </summary>
object BROWSE_SELECT_OnRelease_32(Object __EventInfo__)

    { SignalEventArgs Release = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Release);
        ushort IDX = 0;
        
        
        __context__.SourceCodeLine = 269;
        IDX = (ushort) ( Functions.GetLastModifiedArrayIndex( Release ) ) ; 
        __context__.SourceCodeLine = 270;
        G_BLUOS . BrowseSelect ( (ushort)( (IDX - 1) ), (ushort)( 0 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Release); }
    return this;
    
}

/// <summary>
/// Sends the query text to the client on each change. The input is sized to 255 characters.
/// </summary>
object BROWSE_QUERY__DOLLAR___OnChange_33(Object __EventInfo__)

    { SignalEventArgs Change = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Change);
        __context__.SourceCodeLine = 273;
        G_BLUOS . BrowseQuery ( ((CrestronString)BROWSE_QUERY__DOLLAR__) .ToSimplSharpString() ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(Change); }
    return this;
    
}


/// <summary>
/// Fills one browse row across three parallel output arrays: label, icon URL and info line. Each
/// string is first copied into a 255-sized CrestronString. All three writes use the same IDX + 1,
/// so IDX 4 updates element 5 in all three arrays.
/// </summary>
public void ONBROWSEITEMUPDATE ( ushort IDX , SimplSharpString LABEL , SimplSharpString URL , SimplSharpString INFO )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString LABELCopy;
        CrestronString URLCopy;
        CrestronString INFOCopy;
        LABELCopy = new CrestronString( 255, this );
        LABELCopy  .UpdateValue ( LABEL  ) ; 
        URLCopy = new CrestronString( 255, this );
        URLCopy  .UpdateValue ( URL  ) ; 
        INFOCopy = new CrestronString( 255, this );
        INFOCopy  .UpdateValue ( INFO  ) ; 
        __context__.SourceCodeLine = 281;
        // Label first, then icon, then info. The three arrays stay aligned by row because they
        // share one index expression.
        BROWSE_ITEM__DOLLAR__ [ (ushort) ( (IDX + 1) ) ]  .UpdateValue ( LABELCopy  ) ; 
        __context__.SourceCodeLine = 282;
        BROWSE_ICON__DOLLAR__ [ (ushort) ( (IDX + 1) ) ]  .UpdateValue ( URLCopy  ) ; 
        __context__.SourceCodeLine = 283;
        BROWSE_INFO_LINE__DOLLAR__ [ (ushort) ( (IDX + 1) ) ]  .UpdateValue ( INFOCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Uses the same delegate shape as the browse rows but writes only label and icon. INFO is received
/// and not written to any output.
/// </summary>
public void ONINPUTITEMUPDATE ( ushort IDX , SimplSharpString LABEL , SimplSharpString URL , SimplSharpString INFO )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        CrestronString LABELCopy;
        CrestronString URLCopy;
        LABELCopy = new CrestronString( 255, this );
        LABELCopy  .UpdateValue ( LABEL  ) ; 
        URLCopy = new CrestronString( 255, this );
        URLCopy  .UpdateValue ( URL  ) ; 
        __context__.SourceCodeLine = 295;
        // IDX + 1 maps zero-based input row 0 to INPUT element 1, and the icon goes to the same
        // element number in INPUT_ICON.
        INPUT__DOLLAR__ [ (ushort) ( (IDX + 1) ) ]  .UpdateValue ( LABELCopy  ) ; 
        __context__.SourceCodeLine = 296;
        INPUT_ICON__DOLLAR__ [ (ushort) ( (IDX + 1) ) ]  .UpdateValue ( URLCopy  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// The three visibility callbacks each map a zero-based IDX to element IDX + 1 of their own array
/// and pass STATE through unchanged.
/// </summary>
public void ONMENUITEMVISIBILITYUPDATE ( ushort IDX , ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 302;
        BROWSE_ITEM_VISIBILITY [ (ushort) ( (IDX + 1) ) ]  .Value = (ushort) ( STATE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONMENUICONVISIBILITYUPDATE ( ushort IDX , ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 303;
        BROWSE_ICON_VISIBILITY [ (ushort) ( (IDX + 1) ) ]  .Value = (ushort) ( STATE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONINPUTICONVISIBILITYUPDATE ( ushort IDX , ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 304;
        INPUT_ICON_VISIBILITY [ (ushort) ( (IDX + 1) ) ]  .Value = (ushort) ( STATE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// The page and slider callbacks copy each value to its output unchanged. PAGE_NUMBER_CURRENT and
/// PAGE_NUMBER_MAX give the panel the position within the list.
/// </summary>
public void ONCURRENTPAGEINDEXUPDATED ( ushort VALUE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 306;
        PAGE_NUMBER_CURRENT__POUND__  .Value = (ushort) ( VALUE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONPAGECOUNTUPDATED ( ushort VALUE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 307;
        PAGE_NUMBER_MAX__POUND__  .Value = (ushort) ( VALUE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONCURRENTPAGEITEMINDEXUPDATED ( ushort VALUE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 308;
        PAGE_ITEM_INDEX__POUND__  .Value = (ushort) ( VALUE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONMENUITEMCOUNTUPDATED ( ushort VALUE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 309;
        MENU_ITEM_COUNT__POUND__  .Value = (ushort) ( VALUE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Slider feedback comes from the client on MENU_SLIDER_FB, separate from the MENU_SLIDER input, so
/// the input can be driven while the client reports its own position.
/// </summary>
public void ONMENUSLIDERUPDATED ( ushort VALUE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 310;
        MENU_SLIDER_FB__POUND__  .Value = (ushort) ( VALUE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// The title and subtitle callbacks hand the SimplSharpString straight to UpdateValue without the
/// 255-sized CrestronString copy used by the other string callbacks.
/// </summary>
public void ONTITLEUPDATED ( SimplSharpString VALUE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 312;
        BROWSE_LIST_TITLE__DOLLAR__  .UpdateValue ( VALUE  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
public void ONSUBTITLEUPDATED ( SimplSharpString VALUE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 313;
        BROWSE_LIST_SUBTITLE__DOLLAR__  .UpdateValue ( VALUE  ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    
/// <summary>
/// Copies the menu state to IS_BUSY_FB unchanged. This is the only callback that uses
/// SPlusStateDelegate.
/// </summary>
public void ONMENUSTATEUPDATED ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        __context__.SourceCodeLine = 315;
        IS_BUSY_FB  .Value = (ushort) ( STATE ) ; 
        
        
    }
    finally { ObjectFinallyHandler(); }
    
}
    

/// <summary>
/// Runs once at module start. It marks the module offline, asks the client to prepare browsing, and
/// then assigns each public callback method to a delegate field on G_BLUOS. Any feedback the client
/// sends before its delegate is assigned has no method here to receive it.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 323;
        // Set before the delegates are assigned, so the output reads offline until
        // ONUPDATECONNECTIONSTATUS reports a status.
        IS_OFFLINE_FB  .Value = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 324;
        // Called before the browse callbacks are assigned, so nothing from this call can reach the
        // browse outputs through those delegates.
        G_BLUOS . InitialiseBrowser ( ) ; 
        __context__.SourceCodeLine = 327;
        // Each assignment stores a new delegate bound to this instance. Assigning a field again
        // replaces the earlier target rather than adding to it.
        G_BLUOS . UpdateConnectionState = new BluOSClient.SPlusIntegerDelegate ( ONUPDATECONNECTIONSTATUS ) ; 
        __context__.SourceCodeLine = 330;
        G_BLUOS . CrpcMessageOut = new BluOSClient.SPlusStringDelegate ( CRPCMESSAGEOUTCALLBACK ) ; 
        __context__.SourceCodeLine = 333;
        G_BLUOS . UpdateDeviceInfo = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICEINFO ) ; 
        __context__.SourceCodeLine = 334;
        G_BLUOS . UpdateDeviceState = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICESTATE ) ; 
        __context__.SourceCodeLine = 336;
        G_BLUOS . UpdateDeviceVolume = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICEVOLUME ) ; 
        __context__.SourceCodeLine = 337;
        G_BLUOS . UpdateDeviceVolumeDb = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICEVOLUMEDB ) ; 
        __context__.SourceCodeLine = 338;
        G_BLUOS . UpdateDeviceVolumeFixed = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICEVOLUMEFIXED ) ; 
        __context__.SourceCodeLine = 339;
        G_BLUOS . UpdateDeviceMute = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICEMUTE ) ; 
        __context__.SourceCodeLine = 341;
        G_BLUOS . UpdateDeviceRepeat = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICEREPEAT ) ; 
        __context__.SourceCodeLine = 342;
        G_BLUOS . UpdateDeviceShuffle = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICESHUFFLE ) ; 
        __context__.SourceCodeLine = 343;
        G_BLUOS . UpdateDevicePosition = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICEPOSITION ) ; 
        __context__.SourceCodeLine = 344;
        G_BLUOS . UpdateDeviceLength = new BluOSClient.SPlusIntegerDelegate ( ONUPDATEDEVICELENGTH ) ; 
        __context__.SourceCodeLine = 346;
        G_BLUOS . UpdateDeviceLine1 = new BluOSClient.SPlusStringDelegate ( ONUPDATEDEVICELINE1 ) ; 
        __context__.SourceCodeLine = 347;
        G_BLUOS . UpdateDeviceLine2 = new BluOSClient.SPlusStringDelegate ( ONUPDATEDEVICELINE2 ) ; 
        __context__.SourceCodeLine = 348;
        G_BLUOS . UpdateDeviceLine3 = new BluOSClient.SPlusStringDelegate ( ONUPDATEDEVICELINE3 ) ; 
        __context__.SourceCodeLine = 349;
        G_BLUOS . UpdateDeviceUrl = new BluOSClient.SPlusStringDelegate ( ONUPDATEDEVICEURL ) ; 
        __context__.SourceCodeLine = 352;
        // Browse rows and input rows share SPlusMenuItemDelegate, but they go to different
        // methods: ONBROWSEITEMUPDATE writes three arrays and ONINPUTITEMUPDATE writes two.
        G_BLUOS . BrowseItemUpdate = new BluOSClient.SPlusMenuItemDelegate ( ONBROWSEITEMUPDATE ) ; 
        __context__.SourceCodeLine = 353;
        G_BLUOS . InputItemUpdate = new BluOSClient.SPlusMenuItemDelegate ( ONINPUTITEMUPDATE ) ; 
        __context__.SourceCodeLine = 356;
        G_BLUOS . CurrentPageIndexUpdated = new BluOSClient.SPlusIntegerDelegate ( ONCURRENTPAGEINDEXUPDATED ) ; 
        __context__.SourceCodeLine = 357;
        G_BLUOS . PageCountUpdated = new BluOSClient.SPlusIntegerDelegate ( ONPAGECOUNTUPDATED ) ; 
        __context__.SourceCodeLine = 358;
        G_BLUOS . CurrentPageItemIndexUpdated = new BluOSClient.SPlusIntegerDelegate ( ONCURRENTPAGEITEMINDEXUPDATED ) ; 
        __context__.SourceCodeLine = 359;
        G_BLUOS . MenuItemCountUpdated = new BluOSClient.SPlusIntegerDelegate ( ONMENUITEMCOUNTUPDATED ) ; 
        __context__.SourceCodeLine = 360;
        G_BLUOS . MenuSliderUpdated = new BluOSClient.SPlusIntegerDelegate ( ONMENUSLIDERUPDATED ) ; 
        __context__.SourceCodeLine = 362;
        // The three visibility fields share SPlusIndexedStateDelegate, a (zero-based index, state)
        // pair.
        G_BLUOS . MenuItemVisibilityUpdate = new BluOSClient.SPlusIndexedStateDelegate ( ONMENUITEMVISIBILITYUPDATE ) ; 
        __context__.SourceCodeLine = 363;
        G_BLUOS . MenuIconVisibilityUpdate = new BluOSClient.SPlusIndexedStateDelegate ( ONMENUICONVISIBILITYUPDATE ) ; 
        __context__.SourceCodeLine = 364;
        G_BLUOS . InputIconVisibilityUpdate = new BluOSClient.SPlusIndexedStateDelegate ( ONINPUTICONVISIBILITYUPDATE ) ; 
        __context__.SourceCodeLine = 366;
        G_BLUOS . TitleUpdated = new BluOSClient.SPlusStringDelegate ( ONTITLEUPDATED ) ; 
        __context__.SourceCodeLine = 367;
        G_BLUOS . SubtitleUpdated = new BluOSClient.SPlusStringDelegate ( ONSUBTITLEUPDATED ) ; 
        __context__.SourceCodeLine = 369;
        // The last assignment. From here on, every callback method in this class except
        // ONUPDATELISTLINE is bound to G_BLUOS.
        G_BLUOS . MenuStateUpdated = new BluOSClient.SPlusStateDelegate ( ONMENUSTATEUPDATED ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
    /// <summary>
    /// Creates every signal object and adds it to the matching base-class list under its join
    /// number, then attaches the input handlers. Handlers are attached only after all signals
    /// exist, so no handler can see a null field.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        // Created first so that later in this method it can populate its attributes and be
        // assigned to NVRAM.
        _SplusNVRAM = new SplusNVRAM( this );
        
        INITIALISE = new DigitalInput( INITIALISE__DigitalInput__, this );
        m_DigitalInputList.Add( INITIALISE__DigitalInput__, INITIALISE );
        
        DEBUG = new DigitalInput( DEBUG__DigitalInput__, this );
        m_DigitalInputList.Add( DEBUG__DigitalInput__, DEBUG );
        
        PLAY = new DigitalInput( PLAY__DigitalInput__, this );
        m_DigitalInputList.Add( PLAY__DigitalInput__, PLAY );
        
        PAUSE = new DigitalInput( PAUSE__DigitalInput__, this );
        m_DigitalInputList.Add( PAUSE__DigitalInput__, PAUSE );
        
        PLAYPAUSE = new DigitalInput( PLAYPAUSE__DigitalInput__, this );
        m_DigitalInputList.Add( PLAYPAUSE__DigitalInput__, PLAYPAUSE );
        
        SKIP_BACK = new DigitalInput( SKIP_BACK__DigitalInput__, this );
        m_DigitalInputList.Add( SKIP_BACK__DigitalInput__, SKIP_BACK );
        
        SKIP_FWD = new DigitalInput( SKIP_FWD__DigitalInput__, this );
        m_DigitalInputList.Add( SKIP_FWD__DigitalInput__, SKIP_FWD );
        
        MUTE_ON = new DigitalInput( MUTE_ON__DigitalInput__, this );
        m_DigitalInputList.Add( MUTE_ON__DigitalInput__, MUTE_ON );
        
        MUTE_OFF = new DigitalInput( MUTE_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( MUTE_OFF__DigitalInput__, MUTE_OFF );
        
        REPEAT_ALL = new DigitalInput( REPEAT_ALL__DigitalInput__, this );
        m_DigitalInputList.Add( REPEAT_ALL__DigitalInput__, REPEAT_ALL );
        
        REPEAT_TRACK = new DigitalInput( REPEAT_TRACK__DigitalInput__, this );
        m_DigitalInputList.Add( REPEAT_TRACK__DigitalInput__, REPEAT_TRACK );
        
        REPEAT_OFF = new DigitalInput( REPEAT_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( REPEAT_OFF__DigitalInput__, REPEAT_OFF );
        
        SHUFFLE_ON = new DigitalInput( SHUFFLE_ON__DigitalInput__, this );
        m_DigitalInputList.Add( SHUFFLE_ON__DigitalInput__, SHUFFLE_ON );
        
        SHUFFLE_OFF = new DigitalInput( SHUFFLE_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( SHUFFLE_OFF__DigitalInput__, SHUFFLE_OFF );
        
        BROWSE_TOP = new DigitalInput( BROWSE_TOP__DigitalInput__, this );
        m_DigitalInputList.Add( BROWSE_TOP__DigitalInput__, BROWSE_TOP );
        
        BROWSE_BACK = new DigitalInput( BROWSE_BACK__DigitalInput__, this );
        m_DigitalInputList.Add( BROWSE_BACK__DigitalInput__, BROWSE_BACK );
        
        BROWSE_FIRST_PAGE = new DigitalInput( BROWSE_FIRST_PAGE__DigitalInput__, this );
        m_DigitalInputList.Add( BROWSE_FIRST_PAGE__DigitalInput__, BROWSE_FIRST_PAGE );
        
        BROWSE_PREV_PAGE = new DigitalInput( BROWSE_PREV_PAGE__DigitalInput__, this );
        m_DigitalInputList.Add( BROWSE_PREV_PAGE__DigitalInput__, BROWSE_PREV_PAGE );
        
        BROWSE_NEXT_PAGE = new DigitalInput( BROWSE_NEXT_PAGE__DigitalInput__, this );
        m_DigitalInputList.Add( BROWSE_NEXT_PAGE__DigitalInput__, BROWSE_NEXT_PAGE );
        
        BROWSE_LAST_PAGE = new DigitalInput( BROWSE_LAST_PAGE__DigitalInput__, this );
        m_DigitalInputList.Add( BROWSE_LAST_PAGE__DigitalInput__, BROWSE_LAST_PAGE );
        
        PRESETS_SELECT = new DigitalInput( PRESETS_SELECT__DigitalInput__, this );
        m_DigitalInputList.Add( PRESETS_SELECT__DigitalInput__, PRESETS_SELECT );
        
        // Twenty elements are created with the two-argument form that also passes the array's base
        // join. Each one is registered at 21 + i, so i 0 to 19 gives joins 21 to 40 and array
        // indices 1 to 20.
        BROWSE_SELECT = new InOutArray<DigitalInput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            // Storing at i + 1 gives the 1-based layout that the push and release handlers rely on
            // when they subtract 1.
            BROWSE_SELECT[i+1] = new DigitalInput( BROWSE_SELECT__DigitalInput__ + i, BROWSE_SELECT__DigitalInput__, this );
            m_DigitalInputList.Add( BROWSE_SELECT__DigitalInput__ + i, BROWSE_SELECT[i+1] );
        }
        
        
        IS_OFFLINE_FB = new DigitalOutput( IS_OFFLINE_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IS_OFFLINE_FB__DigitalOutput__, IS_OFFLINE_FB );
        
        IS_BUSY_FB = new DigitalOutput( IS_BUSY_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IS_BUSY_FB__DigitalOutput__, IS_BUSY_FB );
        
        IS_PLAYING_FB = new DigitalOutput( IS_PLAYING_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IS_PLAYING_FB__DigitalOutput__, IS_PLAYING_FB );
        
        IS_PAUSED_FB = new DigitalOutput( IS_PAUSED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IS_PAUSED_FB__DigitalOutput__, IS_PAUSED_FB );
        
        IS_STOPPED_FB = new DigitalOutput( IS_STOPPED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IS_STOPPED_FB__DigitalOutput__, IS_STOPPED_FB );
        
        IS_STREAMING_FB = new DigitalOutput( IS_STREAMING_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IS_STREAMING_FB__DigitalOutput__, IS_STREAMING_FB );
        
        IS_CONNECTING_FB = new DigitalOutput( IS_CONNECTING_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( IS_CONNECTING_FB__DigitalOutput__, IS_CONNECTING_FB );
        
        VOLUME_IS_FIXED_FB = new DigitalOutput( VOLUME_IS_FIXED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( VOLUME_IS_FIXED_FB__DigitalOutput__, VOLUME_IS_FIXED_FB );
        
        MUTE_ON_FB = new DigitalOutput( MUTE_ON_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( MUTE_ON_FB__DigitalOutput__, MUTE_ON_FB );
        
        MUTE_OFF_FB = new DigitalOutput( MUTE_OFF_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( MUTE_OFF_FB__DigitalOutput__, MUTE_OFF_FB );
        
        REPEAT_ALL_FB = new DigitalOutput( REPEAT_ALL_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( REPEAT_ALL_FB__DigitalOutput__, REPEAT_ALL_FB );
        
        REPEAT_TRACK_FB = new DigitalOutput( REPEAT_TRACK_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( REPEAT_TRACK_FB__DigitalOutput__, REPEAT_TRACK_FB );
        
        REPEAT_OFF_FB = new DigitalOutput( REPEAT_OFF_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( REPEAT_OFF_FB__DigitalOutput__, REPEAT_OFF_FB );
        
        SHUFFLE_ON_FB = new DigitalOutput( SHUFFLE_ON_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( SHUFFLE_ON_FB__DigitalOutput__, SHUFFLE_ON_FB );
        
        SHUFFLE_OFF_FB = new DigitalOutput( SHUFFLE_OFF_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( SHUFFLE_OFF_FB__DigitalOutput__, SHUFFLE_OFF_FB );
        
        // The three visibility arrays follow the same pattern, registering joins base + i and
        // storing at i + 1. For example, INPUT_ICON_VISIBILITY element 1 is join 55 and element 20
        // is join 74.
        BROWSE_ITEM_VISIBILITY = new InOutArray<DigitalOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            BROWSE_ITEM_VISIBILITY[i+1] = new DigitalOutput( BROWSE_ITEM_VISIBILITY__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( BROWSE_ITEM_VISIBILITY__DigitalOutput__ + i, BROWSE_ITEM_VISIBILITY[i+1] );
        }
        
        BROWSE_ICON_VISIBILITY = new InOutArray<DigitalOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            BROWSE_ICON_VISIBILITY[i+1] = new DigitalOutput( BROWSE_ICON_VISIBILITY__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( BROWSE_ICON_VISIBILITY__DigitalOutput__ + i, BROWSE_ICON_VISIBILITY[i+1] );
        }
        
        INPUT_ICON_VISIBILITY = new InOutArray<DigitalOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            INPUT_ICON_VISIBILITY[i+1] = new DigitalOutput( INPUT_ICON_VISIBILITY__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( INPUT_ICON_VISIBILITY__DigitalOutput__ + i, INPUT_ICON_VISIBILITY[i+1] );
        }
        
        BROWSE_PAGE_SIZE__POUND__ = new AnalogInput( BROWSE_PAGE_SIZE__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( BROWSE_PAGE_SIZE__POUND____AnalogSerialInput__, BROWSE_PAGE_SIZE__POUND__ );
        
        ITEM_NUMBER_CURRENT__POUND__ = new AnalogInput( ITEM_NUMBER_CURRENT__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( ITEM_NUMBER_CURRENT__POUND____AnalogSerialInput__, ITEM_NUMBER_CURRENT__POUND__ );
        
        BROWSE_PAGE_CURRENT__POUND__ = new AnalogInput( BROWSE_PAGE_CURRENT__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( BROWSE_PAGE_CURRENT__POUND____AnalogSerialInput__, BROWSE_PAGE_CURRENT__POUND__ );
        
        MENU_SLIDER__POUND__ = new AnalogInput( MENU_SLIDER__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( MENU_SLIDER__POUND____AnalogSerialInput__, MENU_SLIDER__POUND__ );
        
        VOLUME__POUND__ = new AnalogInput( VOLUME__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( VOLUME__POUND____AnalogSerialInput__, VOLUME__POUND__ );
        
        RECALL_PRESET__POUND__ = new AnalogInput( RECALL_PRESET__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( RECALL_PRESET__POUND____AnalogSerialInput__, RECALL_PRESET__POUND__ );
        
        INDEXEDINPUTSELECT__POUND__ = new AnalogInput( INDEXEDINPUTSELECT__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( INDEXEDINPUTSELECT__POUND____AnalogSerialInput__, INDEXEDINPUTSELECT__POUND__ );
        
        BROWSE_LIST_SIZE__POUND__ = new AnalogOutput( BROWSE_LIST_SIZE__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BROWSE_LIST_SIZE__POUND____AnalogSerialOutput__, BROWSE_LIST_SIZE__POUND__ );
        
        PAGE_NUMBER_MAX__POUND__ = new AnalogOutput( PAGE_NUMBER_MAX__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( PAGE_NUMBER_MAX__POUND____AnalogSerialOutput__, PAGE_NUMBER_MAX__POUND__ );
        
        PAGE_NUMBER_CURRENT__POUND__ = new AnalogOutput( PAGE_NUMBER_CURRENT__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( PAGE_NUMBER_CURRENT__POUND____AnalogSerialOutput__, PAGE_NUMBER_CURRENT__POUND__ );
        
        PAGE_ITEM_INDEX__POUND__ = new AnalogOutput( PAGE_ITEM_INDEX__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( PAGE_ITEM_INDEX__POUND____AnalogSerialOutput__, PAGE_ITEM_INDEX__POUND__ );
        
        MENU_ITEM_COUNT__POUND__ = new AnalogOutput( MENU_ITEM_COUNT__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( MENU_ITEM_COUNT__POUND____AnalogSerialOutput__, MENU_ITEM_COUNT__POUND__ );
        
        MENU_SLIDER_FB__POUND__ = new AnalogOutput( MENU_SLIDER_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( MENU_SLIDER_FB__POUND____AnalogSerialOutput__, MENU_SLIDER_FB__POUND__ );
        
        VOLUME_FB__POUND__ = new AnalogOutput( VOLUME_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( VOLUME_FB__POUND____AnalogSerialOutput__, VOLUME_FB__POUND__ );
        
        VOLUME_DB_FB__POUND__ = new AnalogOutput( VOLUME_DB_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( VOLUME_DB_FB__POUND____AnalogSerialOutput__, VOLUME_DB_FB__POUND__ );
        
        CURRENT_SECS_FB__POUND__ = new AnalogOutput( CURRENT_SECS_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( CURRENT_SECS_FB__POUND____AnalogSerialOutput__, CURRENT_SECS_FB__POUND__ );
        
        TOTAL_SECS_FB__POUND__ = new AnalogOutput( TOTAL_SECS_FB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( TOTAL_SECS_FB__POUND____AnalogSerialOutput__, TOTAL_SECS_FB__POUND__ );
        
        // The numbers after the join set each input's length: 32 for the named input, 4 for the
        // language code, and 255 for CRPC and the browse query.
        NAMEDINPUTSELECT__DOLLAR__ = new StringInput( NAMEDINPUTSELECT__DOLLAR____AnalogSerialInput__, 32, this );
        m_StringInputList.Add( NAMEDINPUTSELECT__DOLLAR____AnalogSerialInput__, NAMEDINPUTSELECT__DOLLAR__ );
        
        LANGUAGE_CODE__DOLLAR__ = new StringInput( LANGUAGE_CODE__DOLLAR____AnalogSerialInput__, 4, this );
        m_StringInputList.Add( LANGUAGE_CODE__DOLLAR____AnalogSerialInput__, LANGUAGE_CODE__DOLLAR__ );
        
        CRPC_TO_DEVICE__DOLLAR__ = new StringInput( CRPC_TO_DEVICE__DOLLAR____AnalogSerialInput__, 255, this );
        m_StringInputList.Add( CRPC_TO_DEVICE__DOLLAR____AnalogSerialInput__, CRPC_TO_DEVICE__DOLLAR__ );
        
        BROWSE_QUERY__DOLLAR__ = new StringInput( BROWSE_QUERY__DOLLAR____AnalogSerialInput__, 255, this );
        m_StringInputList.Add( BROWSE_QUERY__DOLLAR____AnalogSerialInput__, BROWSE_QUERY__DOLLAR__ );
        
        BROWSE_LIST_TITLE__DOLLAR__ = new StringOutput( BROWSE_LIST_TITLE__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( BROWSE_LIST_TITLE__DOLLAR____AnalogSerialOutput__, BROWSE_LIST_TITLE__DOLLAR__ );
        
        BROWSE_LIST_SUBTITLE__DOLLAR__ = new StringOutput( BROWSE_LIST_SUBTITLE__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( BROWSE_LIST_SUBTITLE__DOLLAR____AnalogSerialOutput__, BROWSE_LIST_SUBTITLE__DOLLAR__ );
        
        PLAYER_NAME__DOLLAR__ = new StringOutput( PLAYER_NAME__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( PLAYER_NAME__DOLLAR____AnalogSerialOutput__, PLAYER_NAME__DOLLAR__ );
        
        PLAYER_ICON_URL__DOLLAR__ = new StringOutput( PLAYER_ICON_URL__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( PLAYER_ICON_URL__DOLLAR____AnalogSerialOutput__, PLAYER_ICON_URL__DOLLAR__ );
        
        NOW_PLAYING_LINE1__DOLLAR__ = new StringOutput( NOW_PLAYING_LINE1__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( NOW_PLAYING_LINE1__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_LINE1__DOLLAR__ );
        
        NOW_PLAYING_LINE2__DOLLAR__ = new StringOutput( NOW_PLAYING_LINE2__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( NOW_PLAYING_LINE2__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_LINE2__DOLLAR__ );
        
        NOW_PLAYING_LINE3__DOLLAR__ = new StringOutput( NOW_PLAYING_LINE3__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( NOW_PLAYING_LINE3__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_LINE3__DOLLAR__ );
        
        NOW_PLAYING_URL__DOLLAR__ = new StringOutput( NOW_PLAYING_URL__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( NOW_PLAYING_URL__DOLLAR____AnalogSerialOutput__, NOW_PLAYING_URL__DOLLAR__ );
        
        CRPC_FROM_DEVICE__DOLLAR__ = new StringOutput( CRPC_FROM_DEVICE__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( CRPC_FROM_DEVICE__DOLLAR____AnalogSerialOutput__, CRPC_FROM_DEVICE__DOLLAR__ );
        
        // The five string arrays each register joins base + i for i 0 to 19. BROWSE_ITEM takes 19
        // to 38, BROWSE_ICON 39 to 58, BROWSE_INFO_LINE 59 to 78, INPUT 79 to 98 and INPUT_ICON 99
        // to 118.
        BROWSE_ITEM__DOLLAR__ = new InOutArray<StringOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            BROWSE_ITEM__DOLLAR__[i+1] = new StringOutput( BROWSE_ITEM__DOLLAR____AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( BROWSE_ITEM__DOLLAR____AnalogSerialOutput__ + i, BROWSE_ITEM__DOLLAR__[i+1] );
        }
        
        BROWSE_ICON__DOLLAR__ = new InOutArray<StringOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            BROWSE_ICON__DOLLAR__[i+1] = new StringOutput( BROWSE_ICON__DOLLAR____AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( BROWSE_ICON__DOLLAR____AnalogSerialOutput__ + i, BROWSE_ICON__DOLLAR__[i+1] );
        }
        
        BROWSE_INFO_LINE__DOLLAR__ = new InOutArray<StringOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            BROWSE_INFO_LINE__DOLLAR__[i+1] = new StringOutput( BROWSE_INFO_LINE__DOLLAR____AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( BROWSE_INFO_LINE__DOLLAR____AnalogSerialOutput__ + i, BROWSE_INFO_LINE__DOLLAR__[i+1] );
        }
        
        INPUT__DOLLAR__ = new InOutArray<StringOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            INPUT__DOLLAR__[i+1] = new StringOutput( INPUT__DOLLAR____AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( INPUT__DOLLAR____AnalogSerialOutput__ + i, INPUT__DOLLAR__[i+1] );
        }
        
        INPUT_ICON__DOLLAR__ = new InOutArray<StringOutput>( 20, this );
        for( uint i = 0; i < 20; i++ )
        {
            INPUT_ICON__DOLLAR__[i+1] = new StringOutput( INPUT_ICON__DOLLAR____AnalogSerialOutput__ + i, this );
            m_StringOutputList.Add( INPUT_ICON__DOLLAR____AnalogSerialOutput__ + i, INPUT_ICON__DOLLAR__[i+1] );
        }
        
        
        // Parameters are registered under 10 to 14 in m_ParameterList, a separate list from the
        // signals, and their values are read only in the INITIALISE handler.
        ZONE = new UShortParameter( ZONE__Parameter__, this );
        m_ParameterList.Add( ZONE__Parameter__, ZONE );
        
        CRPCPORT = new UShortParameter( CRPCPORT__Parameter__, this );
        m_ParameterList.Add( CRPCPORT__Parameter__, CRPCPORT );
        
        ADAPTER = new UShortParameter( ADAPTER__Parameter__, this );
        m_ParameterList.Add( ADAPTER__Parameter__, ADAPTER );
        
        NAMEORIP = new StringParameter( NAMEORIP__Parameter__, this );
        m_ParameterList.Add( NAMEORIP__Parameter__, NAMEORIP );
        
        LANGUAGE = new StringParameter( LANGUAGE__Parameter__, this );
        m_ParameterList.Add( LANGUAGE__Parameter__, LANGUAGE );
        
        // Attaches handlers. DEBUG is the only single input with both a push and a release
        // handler, which makes it momentary. Analog inputs use OnAnalogChange and string inputs
        // use OnSerialChange.
        INITIALISE.OnDigitalPush.Add( new InputChangeHandlerWrapper( INITIALISE_OnPush_0, false ) );
        DEBUG.OnDigitalPush.Add( new InputChangeHandlerWrapper( DEBUG_OnPush_1, false ) );
        DEBUG.OnDigitalRelease.Add( new InputChangeHandlerWrapper( DEBUG_OnRelease_2, false ) );
        PLAY.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAY_OnPush_3, false ) );
        PAUSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PAUSE_OnPush_4, false ) );
        PLAYPAUSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAYPAUSE_OnPush_5, false ) );
        SKIP_BACK.OnDigitalPush.Add( new InputChangeHandlerWrapper( SKIP_BACK_OnPush_6, false ) );
        SKIP_FWD.OnDigitalPush.Add( new InputChangeHandlerWrapper( SKIP_FWD_OnPush_7, false ) );
        MUTE_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_ON_OnPush_8, false ) );
        MUTE_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( MUTE_OFF_OnPush_9, false ) );
        REPEAT_ALL.OnDigitalPush.Add( new InputChangeHandlerWrapper( REPEAT_ALL_OnPush_10, false ) );
        REPEAT_TRACK.OnDigitalPush.Add( new InputChangeHandlerWrapper( REPEAT_TRACK_OnPush_11, false ) );
        REPEAT_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( REPEAT_OFF_OnPush_12, false ) );
        SHUFFLE_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( SHUFFLE_ON_OnPush_13, false ) );
        SHUFFLE_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( SHUFFLE_OFF_OnPush_14, false ) );
        VOLUME__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( VOLUME__POUND___OnChange_15, false ) );
        RECALL_PRESET__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( RECALL_PRESET__POUND___OnChange_16, false ) );
        CRPC_TO_DEVICE__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( CRPC_TO_DEVICE__DOLLAR___OnChange_17, false ) );
        LANGUAGE_CODE__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( LANGUAGE_CODE__DOLLAR___OnChange_18, false ) );
        BROWSE_PAGE_SIZE__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( BROWSE_PAGE_SIZE__POUND___OnChange_19, false ) );
        BROWSE_PAGE_CURRENT__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( BROWSE_PAGE_CURRENT__POUND___OnChange_20, false ) );
        MENU_SLIDER__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( MENU_SLIDER__POUND___OnChange_21, false ) );
        INDEXEDINPUTSELECT__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( INDEXEDINPUTSELECT__POUND___OnChange_22, false ) );
        NAMEDINPUTSELECT__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( NAMEDINPUTSELECT__DOLLAR___OnChange_23, false ) );
        BROWSE_TOP.OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSE_TOP_OnPush_24, false ) );
        BROWSE_BACK.OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSE_BACK_OnPush_25, false ) );
        BROWSE_PREV_PAGE.OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSE_PREV_PAGE_OnPush_26, false ) );
        BROWSE_NEXT_PAGE.OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSE_NEXT_PAGE_OnPush_27, false ) );
        BROWSE_FIRST_PAGE.OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSE_FIRST_PAGE_OnPush_28, false ) );
        BROWSE_LAST_PAGE.OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSE_LAST_PAGE_OnPush_29, false ) );
        PRESETS_SELECT.OnDigitalPush.Add( new InputChangeHandlerWrapper( PRESETS_SELECT_OnPush_30, false ) );
        // The same two handler methods are attached to all 20 elements. They tell the buttons
        // apart at runtime through GetLastModifiedArrayIndex, not through separate methods.
        for( uint i = 0; i < 20; i++ )
            BROWSE_SELECT[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( BROWSE_SELECT_OnPush_31, false ) );
            
        for( uint i = 0; i < 20; i++ )
            BROWSE_SELECT[i+1].OnDigitalRelease.Add( new InputChangeHandlerWrapper( BROWSE_SELECT_OnRelease_32, false ) );
            
        BROWSE_QUERY__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( BROWSE_QUERY__DOLLAR___OnChange_33, false ) );
        
        // Done after all signals are registered, and before the structure is exposed through
        // NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
    }
    
    /// <summary>
    /// Creates the client that FunctionMain configures and every handler calls. No connection
    /// parameters are passed here; they go in later through Initialise.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        G_BLUOS = new BluOSClient();
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding through to SplusObject.
    /// </summary>
    public UserModuleClass_BLUOS_UNIFIED_DRIVER_V1_5_2 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// Returns 1 for a null reference and 0 otherwise, giving an integer result in place of a bool.
    /// </summary>
    public int IsNull (  object obj ) 
        { 
        if ( obj == null ) return 1;
        
        return 0;
        }
    
    /// <summary>
    /// Wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of bool. Wait returns 1 when
    /// the event is signalled within timeOutInMs.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    
    /// <summary>
    /// Wraps CMutex the same way. WaitForMutex returns 1 when the mutex is acquired and 0
    /// otherwise, and Close and ReleaseMutex pass straight through.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
         
}

}
