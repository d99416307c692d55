/*
 * Connects a Crestron control program to a set-top box through a SkyQClient. Each push on a
 * digital input sends one fixed command code, and the client's status reports are copied back onto
 * digital and string outputs. LogosSplusInitialize creates the signals and registers each under
 * its index constant. LogosSimplSharpInitialize builds the client, and FunctionMain wires four
 * callbacks into it before calling Initialise with the address, licence key and two repeat
 * timings. Every input handler passes its code to SENDCMD, which sends it and then sets COMMSOK
 * from the client's communication check.
 */
using System;
using Crestron;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;
using Zenvatix.SimplSharp.Sky;
using Amib.Threading;
using Amib.Threading.Internal;
namespace UserModule_SKYQ__ZENVATIX__V2_01
{
    /// <summary>
    /// Module class that holds every signal field and the single client instance; the support types
    /// at the end are nested inside it.
    /// </summary>
    public class UserModuleClass_SKYQ__ZENVATIX__V2_01 : SplusObject
    {
        /// <summary>
        /// Declared but never locked.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Digital input indices 0 to 34. Each value is both passed to the DigitalInput constructor
        /// and used as the key in m_DigitalInputList, so a signal's position and its lookup key are
        /// the same number. KEY1 to KEY9 take 21 to 29, and KEY0 comes after them at 30.
        /// </summary>
        private const uint SKY__DigitalInput__ = 0;
        private const uint POWER__DigitalInput__ = 1;
        private const uint INFO__DigitalInput__ = 2;
        private const uint HELP__DigitalInput__ = 3;
        private const uint NAVUP__DigitalInput__ = 4;
        private const uint NAVDOWN__DigitalInput__ = 5;
        private const uint NAVLEFT__DigitalInput__ = 6;
        private const uint NAVRIGHT__DigitalInput__ = 7;
        private const uint SELECT__DigitalInput__ = 8;
        private const uint CHANNELUP__DigitalInput__ = 9;
        private const uint CHANNELDOWN__DigitalInput__ = 10;
        private const uint PLAY__DigitalInput__ = 11;
        private const uint PAUSE__DigitalInput__ = 12;
        private const uint STOP__DigitalInput__ = 13;
        private const uint REWIND__DigitalInput__ = 14;
        private const uint FFWD__DigitalInput__ = 15;
        private const uint RECORD__DigitalInput__ = 16;
        private const uint RED__DigitalInput__ = 17;
        private const uint GREEN__DigitalInput__ = 18;
        private const uint YELLOW__DigitalInput__ = 19;
        private const uint BLUE__DigitalInput__ = 20;
        private const uint KEY1__DigitalInput__ = 21;
        private const uint KEY2__DigitalInput__ = 22;
        private const uint KEY3__DigitalInput__ = 23;
        private const uint KEY4__DigitalInput__ = 24;
        private const uint KEY5__DigitalInput__ = 25;
        private const uint KEY6__DigitalInput__ = 26;
        private const uint KEY7__DigitalInput__ = 27;
        private const uint KEY8__DigitalInput__ = 28;
        private const uint KEY9__DigitalInput__ = 29;
        private const uint KEY0__DigitalInput__ = 30;
        private const uint SEARCH__DigitalInput__ = 31;
        private const uint HOME__DigitalInput__ = 32;
        private const uint SIDEBAR__DigitalInput__ = 33;
        private const uint DISMISS__DigitalInput__ = 34;
        /// <summary>
        /// Output indices start again from 0 because digital outputs have their own list. COMMSOK
        /// is written only by SENDCMD; the other four outputs are written only by the client
        /// callbacks.
        /// </summary>
        private const uint COMMSOK__DigitalOutput__ = 0;
        private const uint FOUND__DigitalOutput__ = 1;
        private const uint POWERISON__DigitalOutput__ = 2;
        private const uint LICENCEVALIDATED__DigitalOutput__ = 3;
        private const uint INTRIALMODE__DigitalOutput__ = 4;
        /// <summary>
        /// String output indices, also counted from 0 in m_StringOutputList; both outputs are
        /// written only from ONSKYSTATEINFORMATION.
        /// </summary>
        private const uint MODELNUM__DOLLAR____AnalogSerialOutput__ = 0;
        private const uint SERIALNUM__DOLLAR____AnalogSerialOutput__ = 1;
        /// <summary>
        /// Parameter indices for m_ParameterList. All four parameters are read only once, in
        /// FunctionMain, where they are passed to Initialise.
        /// </summary>
        private const uint IPADDRESS__Parameter__ = 10;
        private const uint LICENCEKEY__Parameter__ = 11;
        private const uint REPEATHOLDTIME__Parameter__ = 12;
        private const uint REPEATTIME__Parameter__ = 13;
        
        // Command codes passed to the client's SendCmd
        private const ushort CMD_NONE = 256;
        /// <summary>
        /// CMD_NONE above is the only code that no push sends. It goes out when any of the six
        /// inputs bound to CHANNELUP_OnRelease_0 is released. At 256 it is larger than every push
        /// code here, the highest of which is CMD_SKY at 241.
        /// </summary>
        private const ushort CMD_POWER = 0;
        private const ushort CMD_SELECT = 1;
        private const ushort CMD_DISMISS = 2;
        private const ushort CMD_CHANNELUP = 6;
        private const ushort CMD_CHANNELDOWN = 7;
        private const ushort CMD_SIDEBAR = 8;
        private const ushort CMD_HELP = 9;
        private const ushort CMD_SEARCH = 10;
        private const ushort CMD_HOME = 11;
        private const ushort CMD_INFO = 14;
        private const ushort CMD_UP = 16;
        private const ushort CMD_DOWN = 17;
        private const ushort CMD_LEFT = 18;
        private const ushort CMD_RIGHT = 19;
        private const ushort CMD_RED = 32;
        private const ushort CMD_GREEN = 33;
        private const ushort CMD_YELLOW = 34;
        private const ushort CMD_BLUE = 35;
        /// <summary>
        /// The digit codes run without gaps from 48 to 57, so digit n maps to 48 + n. For example,
        /// KEY7_OnPush_26 sends CMD_7, which is 48 + 7 = 55.
        /// </summary>
        private const ushort CMD_0 = 48;
        private const ushort CMD_1 = 49;
        private const ushort CMD_2 = 50;
        private const ushort CMD_3 = 51;
        private const ushort CMD_4 = 52;
        private const ushort CMD_5 = 53;
        private const ushort CMD_6 = 54;
        private const ushort CMD_7 = 55;
        private const ushort CMD_8 = 56;
        private const ushort CMD_9 = 57;
        /// <summary>
        /// The transport codes are PLAY 64, PAUSE 65, STOP 66 and RECORD 67, then FFWD 69 and
        /// REWIND 71, so no input sends 68 or 70.
        /// </summary>
        private const ushort CMD_PLAY = 64;
        private const ushort CMD_PAUSE = 65;
        private const ushort CMD_STOP = 66;
        private const ushort CMD_RECORD = 67;
        private const ushort CMD_FFWD = 69;
        private const ushort CMD_REWIND = 71;
        private const ushort CMD_SKY = 241;
        
        /// <summary>
        /// Each input gets a push handler in LogosSplusInitialize. CHANNELUP, CHANNELDOWN and the
        /// four NAV inputs also get a release handler.
        /// </summary>
        DigitalInput SKY;
        DigitalInput POWER;
        DigitalInput INFO;
        DigitalInput HELP;
        DigitalInput NAVUP;
        DigitalInput NAVDOWN;
        DigitalInput NAVLEFT;
        DigitalInput NAVRIGHT;
        DigitalInput SELECT;
        DigitalInput CHANNELUP;
        DigitalInput CHANNELDOWN;
        DigitalInput PLAY;
        DigitalInput PAUSE;
        DigitalInput STOP;
        DigitalInput REWIND;
        DigitalInput FFWD;
        DigitalInput RECORD;
        DigitalInput RED;
        DigitalInput GREEN;
        DigitalInput YELLOW;
        DigitalInput BLUE;
        DigitalInput KEY1;
        DigitalInput KEY2;
        DigitalInput KEY3;
        DigitalInput KEY4;
        DigitalInput KEY5;
        DigitalInput KEY6;
        DigitalInput KEY7;
        DigitalInput KEY8;
        DigitalInput KEY9;
        DigitalInput KEY0;
        DigitalInput SEARCH;
        DigitalInput HOME;
        DigitalInput SIDEBAR;
        DigitalInput DISMISS;
        /// <summary>
        /// Outputs reported back to the control program. COMMSOK changes only when SENDCMD runs, so
        /// it keeps its last value between key presses.
        /// </summary>
        DigitalOutput COMMSOK;
        DigitalOutput FOUND;
        DigitalOutput POWERISON;
        DigitalOutput LICENCEVALIDATED;
        DigitalOutput INTRIALMODE;
        StringOutput MODELNUM__DOLLAR__;
        StringOutput SERIALNUM__DOLLAR__;
        /// <summary>
        /// These are read only in FunctionMain, so the client sees only the values read at that one
        /// call.
        /// </summary>
        StringParameter IPADDRESS;
        StringParameter LICENCEKEY;
        UShortParameter REPEATHOLDTIME;
        UShortParameter REPEATTIME;
        /// <summary>
        /// One client is shared by every handler and callback. It is created in
        /// LogosSimplSharpInitialize and given its callbacks and settings in FunctionMain. SENDCMD
        /// dereferences it with no null check, so it must exist before any input event arrives.
        /// </summary>
        SkyQClient G_SKYCLIENT;
        /// <summary>
        /// Holds the module's non-volatile structure, which is created and published in
        /// LogosSplusInitialize.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Despite its name, this release handler is shared by six inputs: CHANNELUP, CHANNELDOWN,
        /// NAVUP, NAVDOWN, NAVLEFT and NAVRIGHT. Each of those keys therefore sends twice per
        /// press: its own code on push and 256 on release. COMMSOK is refreshed both times.
        /// </summary>
        object CHANNELUP_OnRelease_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            // Any exception from SENDCMD or the client goes to ObjectCatchHandler instead of
            // propagating. ObjectFinallyHandler then runs with the same event args whether or not
            // the send failed.
            try
            {
                // The execution context returned here is passed into SENDCMD, which sets its
                // SourceCodeLine as it runs.
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                __context__.SourceCodeLine = 162;
                SENDCMD ( __context__ , (ushort)( CMD_NONE )) ; 
                
            }
            
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            // Every input handler in this class ends the same way, returning the module instance.
            return this;
            
        }
        
    //
    // Sends the command to the box and updates the comms status output
    //
    private void SENDCMD (  SplusExecutionContext __context__, ushort CMD ) 
        { 
        
        __context__.SourceCodeLine = 150;
        // The send comes first so that the communication check that follows reflects this attempt
        // and not an earlier one.
        G_SKYCLIENT . SendCmd ( (ushort)( CMD )) ; 
        __context__.SourceCodeLine = 152;
        // IsCommunicationOk is compared as a number: any value above 0 sets COMMSOK to 1, and 0 or
        // less sets it to 0. A return of 2, for example, gives 1.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( G_SKYCLIENT . IsCommunicationOk( ) > 0 ))  ) ) 
            { 
            __context__.SourceCodeLine = 153;
            COMMSOK  .  Value = 1 ; 
            } 
        
        else 
            { 
            __context__.SourceCodeLine = 155;
            // This branch makes a failed check clear a 1 left by an earlier successful send.
            COMMSOK  .  Value = 0 ; 
            } 
        
        
        }
        
     
    /// <summary>
    /// A POWER push sends CMD_POWER, code 0. POWER has no release handler, so one push sends
    /// exactly one command.
    /// </summary>
    object POWER_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 163;
            SENDCMD ( __context__ , (ushort)( CMD_POWER )) ; 
            
        }
        
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
 /// <summary>
 /// SELECT sends code 1, on push only.
 /// </summary>
 object SELECT_OnPush_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 164;
        SENDCMD ( __context__ , (ushort)( CMD_SELECT )) ; 
        
    }
    
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

 /// <summary>
 /// The command codes do not follow input order: DISMISS is input 34 but sends code 2. Each handler
 /// therefore names its own constant instead of deriving the code from the index.
 /// </summary>
 object DISMISS_OnPush_3 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 165;
     SENDCMD ( __context__ , (ushort)( CMD_DISMISS )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// Sends code 6 on push. The release of the same input goes through CHANNELUP_OnRelease_0 and sends
/// 256.
/// </summary>
object CHANNELUP_OnPush_4 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 166;
     SENDCMD ( __context__ , (ushort)( CMD_CHANNELUP )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// CHANNELDOWN sends 7, one above CHANNELUP, and is also followed by 256 on release.
/// </summary>
object CHANNELDOWN_OnPush_5 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 167;
     SENDCMD ( __context__ , (ushort)( CMD_CHANNELDOWN )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// SIDEBAR sends 8, on push only.
/// </summary>
object SIDEBAR_OnPush_6 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 168;
     SENDCMD ( __context__ , (ushort)( CMD_SIDEBAR )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// HELP sends 9, on push only.
/// </summary>
object HELP_OnPush_7 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 169;
     SENDCMD ( __context__ , (ushort)( CMD_HELP )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}
/// <summary>
/// SEARCH sends 10; together with HOME at 11 it follows HELP at 9 without a gap.
/// </summary>
object SEARCH_OnPush_8 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 170;
     SENDCMD ( __context__ , (ushort)( CMD_SEARCH )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// HOME sends 11, on push only.
/// </summary>
object HOME_OnPush_9 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 171;
     SENDCMD ( __context__ , (ushort)( CMD_HOME )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// INFO sends 14; codes 12 and 13 are not sent by any input.
/// </summary>
object INFO_OnPush_10 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 172;
     SENDCMD ( __context__ , (ushort)( CMD_INFO )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// The navigation codes are 16 to 19, in the order up, down, left, right. All four NAV inputs also
/// send 256 on release through the shared handler.
/// </summary>
object NAVUP_OnPush_11 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 173;
     SENDCMD ( __context__ , (ushort)( CMD_UP )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}


 /// <summary>
 /// NAVDOWN sends 17 on push, then 256 on release.
 /// </summary>
 object NAVDOWN_OnPush_12 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 174;
     SENDCMD ( __context__ , (ushort)( CMD_DOWN )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// NAVLEFT sends 18 on push, then 256 on release.
/// </summary>
object NAVLEFT_OnPush_13 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 175;
     SENDCMD ( __context__ , (ushort)( CMD_LEFT )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// NAVRIGHT sends 19 on push, then 256 on release.
/// </summary>
object NAVRIGHT_OnPush_14 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 176;
     SENDCMD ( __context__ , (ushort)( CMD_RIGHT )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// The colour keys send 32 to 35, in the order red, green, yellow, blue.
/// </summary>
object RED_OnPush_15 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 177;
     SENDCMD ( __context__ , (ushort)( CMD_RED )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object GREEN_OnPush_16 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 178;
     SENDCMD ( __context__ , (ushort)( CMD_GREEN )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object YELLOW_OnPush_17 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 179;
     SENDCMD ( __context__ , (ushort)( CMD_YELLOW )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object BLUE_OnPush_18 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 180;
     SENDCMD ( __context__ , (ushort)( CMD_BLUE )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// KEY0 is the last digit input (index 30) but sends the lowest digit code, 48.
/// </summary>
object KEY0_OnPush_19 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 181;
     SENDCMD ( __context__ , (ushort)( CMD_0 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// KEY1 to KEY9 sit at indices 21 to 29 and send 49 to 57, so for these nine the code is the index
/// + 28. KEY1, for example, is 21 + 28 = 49. KEY0 does not fit this rule.
/// </summary>
object KEY1_OnPush_20 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 182;
     SENDCMD ( __context__ , (ushort)( CMD_1 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY2_OnPush_21 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 183;
     SENDCMD ( __context__ , (ushort)( CMD_2 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY3_OnPush_22 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 184;
     SENDCMD ( __context__ , (ushort)( CMD_3 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY4_OnPush_23 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 185;
     SENDCMD ( __context__ , (ushort)( CMD_4 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY5_OnPush_24 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 186;
     SENDCMD ( __context__ , (ushort)( CMD_5 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY6_OnPush_25 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 187;
     SENDCMD ( __context__ , (ushort)( CMD_6 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY7_OnPush_26 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 188;
     SENDCMD ( __context__ , (ushort)( CMD_7 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY8_OnPush_27 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 189;
     SENDCMD ( __context__ , (ushort)( CMD_8 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object KEY9_OnPush_28 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 190;
     SENDCMD ( __context__ , (ushort)( CMD_9 )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// PLAY sends 64, the first of the transport codes.
/// </summary>
object PLAY_OnPush_29 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 191;
     SENDCMD ( __context__ , (ushort)( CMD_PLAY )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object PAUSE_OnPush_30 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 192;
     SENDCMD ( __context__ , (ushort)( CMD_PAUSE )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object STOP_OnPush_31 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 193;
     SENDCMD ( __context__ , (ushort)( CMD_STOP )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object RECORD_OnPush_32 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 194;
     SENDCMD ( __context__ , (ushort)( CMD_RECORD )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object FFWD_OnPush_33 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 195;
     SENDCMD ( __context__ , (ushort)( CMD_FFWD )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

object REWIND_OnPush_34 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 196;
     SENDCMD ( __context__ , (ushort)( CMD_REWIND )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}

/// <summary>
/// SKY sends 241, the highest push code. It is input index 0, yet its push handler is bound last.
/// </summary>
object SKY_OnPush_35 ( Object __EventInfo__ )

 { 
 SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
 try
 {
     SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
     
     
     __context__.SourceCodeLine = 197;
     SENDCMD ( __context__ , (ushort)( CMD_SKY )) ; 
     
 }
 
 catch(Exception e) { ObjectCatchHandler(e); }
 finally { ObjectFinallyHandler(__SignalEventArg__); }
 return this;
 
}
    
//
// Called with the box status: VALUE is zero when the box is not communicating;
// the model and serial number are passed to the string outputs
//
public void ONSKYSTATEINFORMATION ( ushort VALUE , SimplSharpString SKYQMODELNUM , SimplSharpString SKYQSERIALNUM )
    { 
    // A scratch string reused for both values in turn: it holds the model number until
    // MODELNUM__DOLLAR__ is updated, then the serial number.
    CrestronString FORMATTEDSTRING  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 50, this );
    // Unlike the input handlers, this method has no catch. An exception therefore propagates back
    // to the client that made the callback, after ObjectFinallyHandler has run.
    try
    {
        // Callbacks come from the client rather than from a signal event. They use the
        // delegate-thread start code with no event args, and the finally calls
        // ObjectFinallyHandler with no arguments.
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        
        __context__.SourceCodeLine = 206;
        // VALUE is written to FOUND as is, before the strings. The model and serial outputs are
        // updated on every call, whatever VALUE is.
        FOUND  .  Value = (int) (VALUE) ; 
        __context__.SourceCodeLine = 208;
        // The model output is updated before the serial number is converted. If converting the
        // serial fails, the new model number is already on its output.
        FORMATTEDSTRING  =  (CrestronString) ( SKYQMODELNUM . ToString ( ) ) ; 
        __context__.SourceCodeLine = 209;
        ((CrestronString)MODELNUM__DOLLAR__) .UpdateValue( FORMATTEDSTRING  ) ; 
        __context__.SourceCodeLine = 211;
        FORMATTEDSTRING  =  (CrestronString) ( SKYQSERIALNUM . ToString ( ) ) ; 
        __context__.SourceCodeLine = 212;
        ((CrestronString)SERIALNUM__DOLLAR__) .UpdateValue( FORMATTEDSTRING  ) ; 
        
        
    }
    
    finally
    {
        ObjectFinallyHandler();
        }
    
}

/// <summary>
/// Callback assigned to PowerStateChanged in FunctionMain. STATE is widened from ushort to int and
/// written straight to POWERISON with no check, so the output follows whatever the client reports.
/// </summary>
public void ONPOWERSTATECHANGED ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        
        __context__.SourceCodeLine = 217;
        POWERISON  .  Value = (int) (STATE) ; 
        
        
    }
    
    finally
    {
        ObjectFinallyHandler();
        }
    
}

/// <summary>
/// Same pattern as the power callback, driving LICENCEVALIDATED from LicenceStateChanged. SENDCMD
/// does not consult this output before sending.
/// </summary>
public void ONLICENCESTATECHANGED ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        
        __context__.SourceCodeLine = 222;
        LICENCEVALIDATED  .  Value = (int) (STATE) ; 
        
        
    }
    
    finally
    {
        ObjectFinallyHandler();
        }
    
}

/// <summary>
/// Drives INTRIALMODE from TrialStateChanged. Like the other state callbacks, it runs when the
/// client calls it, not on an input event.
/// </summary>
public void ONTRIALSTATECHANGED ( ushort STATE )
    { 
    try
    {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        
        __context__.SourceCodeLine = 227;
        INTRIALMODE  .  Value = (int) (STATE) ; 
        
        
    }
    
    finally
    {
        ObjectFinallyHandler();
        }
    
}

/// <summary>
/// Runs once the signals exist. It binds the four callbacks to G_SKYCLIENT first and then calls
/// Initialise, so that any report the client makes from Initialise onward already finds its handler
/// in place.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        __context__.SourceCodeLine = 237;
        // This is plain assignment, not +=, so each delegate property holds exactly this one
        // handler and replaces any earlier one.
        G_SKYCLIENT . HandleSkyStateInformation  =  ONSKYSTATEINFORMATION ; 
        __context__.SourceCodeLine = 238;
        G_SKYCLIENT . PowerStateChanged  =  ONPOWERSTATECHANGED ; 
        __context__.SourceCodeLine = 239;
        G_SKYCLIENT . LicenceStateChanged  =  ONLICENCESTATECHANGED ; 
        __context__.SourceCodeLine = 240;
        G_SKYCLIENT . TrialStateChanged  =  ONTRIALSTATECHANGED ; 
        __context__.SourceCodeLine = 242;
        // The string parameters are converted to SimplSharpString and the ushort parameter values
        // are cast to ushort. They are passed in the order address, licence key, repeat hold time,
        // repeat time.
        G_SKYCLIENT . Initialise ( ((CrestronString)IPADDRESS)  .  ToSimplSharpString( ) , ((CrestronString)LICENCEKEY)  .  ToSimplSharpString( ) , (ushort)( REPEATHOLDTIME  .  Value ) , (ushort)( REPEATTIME  .  Value )) ; 
        
        
    }
    
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    // Returns the argument it was given, unchanged.
    return __obj__;
    }
    


/// <summary>
/// Builds every signal and parameter and registers each in its list under its index constant. It
/// then binds the input handlers and sets up NVRAM. Handlers are added only after the signals
/// exist, because each Add call dereferences a field created earlier in this method.
/// </summary>
public override void LogosSplusInitialize()
{
    // Only the ResolveHostName value of this SocketInfo is kept, on InitialParametersClass.
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    
    // Each signal is created and registered with the same constant. Every index constant within
    // one kind must stay unique, so that each key names one signal.
    SKY = new DigitalInput( SKY__DigitalInput__, this );
    m_DigitalInputList.Add( SKY__DigitalInput__, SKY );
    
    POWER = new DigitalInput( POWER__DigitalInput__, this );
    m_DigitalInputList.Add( POWER__DigitalInput__, POWER );
    
    INFO = new DigitalInput( INFO__DigitalInput__, this );
    m_DigitalInputList.Add( INFO__DigitalInput__, INFO );
    
    HELP = new DigitalInput( HELP__DigitalInput__, this );
    m_DigitalInputList.Add( HELP__DigitalInput__, HELP );
    
    NAVUP = new DigitalInput( NAVUP__DigitalInput__, this );
    m_DigitalInputList.Add( NAVUP__DigitalInput__, NAVUP );
    
    NAVDOWN = new DigitalInput( NAVDOWN__DigitalInput__, this );
    m_DigitalInputList.Add( NAVDOWN__DigitalInput__, NAVDOWN );
    
    NAVLEFT = new DigitalInput( NAVLEFT__DigitalInput__, this );
    m_DigitalInputList.Add( NAVLEFT__DigitalInput__, NAVLEFT );
    
    NAVRIGHT = new DigitalInput( NAVRIGHT__DigitalInput__, this );
    m_DigitalInputList.Add( NAVRIGHT__DigitalInput__, NAVRIGHT );
    
    SELECT = new DigitalInput( SELECT__DigitalInput__, this );
    m_DigitalInputList.Add( SELECT__DigitalInput__, SELECT );
    
    CHANNELUP = new DigitalInput( CHANNELUP__DigitalInput__, this );
    m_DigitalInputList.Add( CHANNELUP__DigitalInput__, CHANNELUP );
    
    CHANNELDOWN = new DigitalInput( CHANNELDOWN__DigitalInput__, this );
    m_DigitalInputList.Add( CHANNELDOWN__DigitalInput__, CHANNELDOWN );
    
    PLAY = new DigitalInput( PLAY__DigitalInput__, this );
    m_DigitalInputList.Add( PLAY__DigitalInput__, PLAY );
    
    PAUSE = new DigitalInput( PAUSE__DigitalInput__, this );
    m_DigitalInputList.Add( PAUSE__DigitalInput__, PAUSE );
    
    STOP = new DigitalInput( STOP__DigitalInput__, this );
    m_DigitalInputList.Add( STOP__DigitalInput__, STOP );
    
    REWIND = new DigitalInput( REWIND__DigitalInput__, this );
    m_DigitalInputList.Add( REWIND__DigitalInput__, REWIND );
    
    FFWD = new DigitalInput( FFWD__DigitalInput__, this );
    m_DigitalInputList.Add( FFWD__DigitalInput__, FFWD );
    
    RECORD = new DigitalInput( RECORD__DigitalInput__, this );
    m_DigitalInputList.Add( RECORD__DigitalInput__, RECORD );
    
    RED = new DigitalInput( RED__DigitalInput__, this );
    m_DigitalInputList.Add( RED__DigitalInput__, RED );
    
    GREEN = new DigitalInput( GREEN__DigitalInput__, this );
    m_DigitalInputList.Add( GREEN__DigitalInput__, GREEN );
    
    YELLOW = new DigitalInput( YELLOW__DigitalInput__, this );
    m_DigitalInputList.Add( YELLOW__DigitalInput__, YELLOW );
    
    BLUE = new DigitalInput( BLUE__DigitalInput__, this );
    m_DigitalInputList.Add( BLUE__DigitalInput__, BLUE );
    
    KEY1 = new DigitalInput( KEY1__DigitalInput__, this );
    m_DigitalInputList.Add( KEY1__DigitalInput__, KEY1 );
    
    KEY2 = new DigitalInput( KEY2__DigitalInput__, this );
    m_DigitalInputList.Add( KEY2__DigitalInput__, KEY2 );
    
    KEY3 = new DigitalInput( KEY3__DigitalInput__, this );
    m_DigitalInputList.Add( KEY3__DigitalInput__, KEY3 );
    
    KEY4 = new DigitalInput( KEY4__DigitalInput__, this );
    m_DigitalInputList.Add( KEY4__DigitalInput__, KEY4 );
    
    KEY5 = new DigitalInput( KEY5__DigitalInput__, this );
    m_DigitalInputList.Add( KEY5__DigitalInput__, KEY5 );
    
    KEY6 = new DigitalInput( KEY6__DigitalInput__, this );
    m_DigitalInputList.Add( KEY6__DigitalInput__, KEY6 );
    
    KEY7 = new DigitalInput( KEY7__DigitalInput__, this );
    m_DigitalInputList.Add( KEY7__DigitalInput__, KEY7 );
    
    KEY8 = new DigitalInput( KEY8__DigitalInput__, this );
    m_DigitalInputList.Add( KEY8__DigitalInput__, KEY8 );
    
    KEY9 = new DigitalInput( KEY9__DigitalInput__, this );
    m_DigitalInputList.Add( KEY9__DigitalInput__, KEY9 );
    
    KEY0 = new DigitalInput( KEY0__DigitalInput__, this );
    m_DigitalInputList.Add( KEY0__DigitalInput__, KEY0 );
    
    SEARCH = new DigitalInput( SEARCH__DigitalInput__, this );
    m_DigitalInputList.Add( SEARCH__DigitalInput__, SEARCH );
    
    HOME = new DigitalInput( HOME__DigitalInput__, this );
    m_DigitalInputList.Add( HOME__DigitalInput__, HOME );
    
    SIDEBAR = new DigitalInput( SIDEBAR__DigitalInput__, this );
    m_DigitalInputList.Add( SIDEBAR__DigitalInput__, SIDEBAR );
    
    DISMISS = new DigitalInput( DISMISS__DigitalInput__, this );
    m_DigitalInputList.Add( DISMISS__DigitalInput__, DISMISS );
    
    // Outputs are registered after all 35 inputs, and COMMSOK starts the digital output list at
    // key 0.
    COMMSOK = new DigitalOutput( COMMSOK__DigitalOutput__, this );
    m_DigitalOutputList.Add( COMMSOK__DigitalOutput__, COMMSOK );
    
    FOUND = new DigitalOutput( FOUND__DigitalOutput__, this );
    m_DigitalOutputList.Add( FOUND__DigitalOutput__, FOUND );
    
    POWERISON = new DigitalOutput( POWERISON__DigitalOutput__, this );
    m_DigitalOutputList.Add( POWERISON__DigitalOutput__, POWERISON );
    
    LICENCEVALIDATED = new DigitalOutput( LICENCEVALIDATED__DigitalOutput__, this );
    m_DigitalOutputList.Add( LICENCEVALIDATED__DigitalOutput__, LICENCEVALIDATED );
    
    INTRIALMODE = new DigitalOutput( INTRIALMODE__DigitalOutput__, this );
    m_DigitalOutputList.Add( INTRIALMODE__DigitalOutput__, INTRIALMODE );
    
    // String outputs go in m_StringOutputList, whose keys start at 0 independently of the digital
    // lists.
    MODELNUM__DOLLAR__ = new StringOutput( MODELNUM__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( MODELNUM__DOLLAR____AnalogSerialOutput__, MODELNUM__DOLLAR__ );
    
    SERIALNUM__DOLLAR__ = new StringOutput( SERIALNUM__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( SERIALNUM__DOLLAR____AnalogSerialOutput__, SERIALNUM__DOLLAR__ );
    
    // All four parameters go into m_ParameterList under 10 to 13. The registration order differs
    // from the index order, which does not matter because each parameter is keyed by its own
    // constant.
    REPEATHOLDTIME = new UShortParameter( REPEATHOLDTIME__Parameter__, this );
    m_ParameterList.Add( REPEATHOLDTIME__Parameter__, REPEATHOLDTIME );
    
    REPEATTIME = new UShortParameter( REPEATTIME__Parameter__, this );
    m_ParameterList.Add( REPEATTIME__Parameter__, REPEATTIME );
    
    IPADDRESS = new StringParameter( IPADDRESS__Parameter__, this );
    m_ParameterList.Add( IPADDRESS__Parameter__, IPADDRESS );
    
    LICENCEKEY = new StringParameter( LICENCEKEY__Parameter__, this );
    m_ParameterList.Add( LICENCEKEY__Parameter__, LICENCEKEY );
    
    // All six release bindings point at CHANNELUP_OnRelease_0, so editing that handler changes the
    // release behaviour of the channel and navigation keys alike.
    CHANNELUP.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CHANNELUP_OnRelease_0, false ) );
    CHANNELDOWN.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CHANNELUP_OnRelease_0, false ) );
    NAVUP.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CHANNELUP_OnRelease_0, false ) );
    NAVDOWN.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CHANNELUP_OnRelease_0, false ) );
    NAVRIGHT.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CHANNELUP_OnRelease_0, false ) );
    NAVLEFT.OnDigitalRelease.Add( new InputChangeHandlerWrapper( CHANNELUP_OnRelease_0, false ) );
    // One push handler per input. For CHANNELUP, CHANNELDOWN and the NAV inputs this is in
    // addition to the release binding above, so both handlers fire for those keys.
    POWER.OnDigitalPush.Add( new InputChangeHandlerWrapper( POWER_OnPush_1, false ) );
    SELECT.OnDigitalPush.Add( new InputChangeHandlerWrapper( SELECT_OnPush_2, false ) );
    DISMISS.OnDigitalPush.Add( new InputChangeHandlerWrapper( DISMISS_OnPush_3, false ) );
    CHANNELUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNELUP_OnPush_4, false ) );
    CHANNELDOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( CHANNELDOWN_OnPush_5, false ) );
    SIDEBAR.OnDigitalPush.Add( new InputChangeHandlerWrapper( SIDEBAR_OnPush_6, false ) );
    HELP.OnDigitalPush.Add( new InputChangeHandlerWrapper( HELP_OnPush_7, false ) );
    SEARCH.OnDigitalPush.Add( new InputChangeHandlerWrapper( SEARCH_OnPush_8, false ) );
    HOME.OnDigitalPush.Add( new InputChangeHandlerWrapper( HOME_OnPush_9, false ) );
    INFO.OnDigitalPush.Add( new InputChangeHandlerWrapper( INFO_OnPush_10, false ) );
    NAVUP.OnDigitalPush.Add( new InputChangeHandlerWrapper( NAVUP_OnPush_11, false ) );
    NAVDOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( NAVDOWN_OnPush_12, false ) );
    NAVLEFT.OnDigitalPush.Add( new InputChangeHandlerWrapper( NAVLEFT_OnPush_13, false ) );
    NAVRIGHT.OnDigitalPush.Add( new InputChangeHandlerWrapper( NAVRIGHT_OnPush_14, false ) );
    RED.OnDigitalPush.Add( new InputChangeHandlerWrapper( RED_OnPush_15, false ) );
    GREEN.OnDigitalPush.Add( new InputChangeHandlerWrapper( GREEN_OnPush_16, false ) );
    YELLOW.OnDigitalPush.Add( new InputChangeHandlerWrapper( YELLOW_OnPush_17, false ) );
    BLUE.OnDigitalPush.Add( new InputChangeHandlerWrapper( BLUE_OnPush_18, false ) );
    KEY0.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY0_OnPush_19, false ) );
    KEY1.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY1_OnPush_20, false ) );
    KEY2.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY2_OnPush_21, false ) );
    KEY3.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY3_OnPush_22, false ) );
    KEY4.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY4_OnPush_23, false ) );
    KEY5.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY5_OnPush_24, false ) );
    KEY6.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY6_OnPush_25, false ) );
    KEY7.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY7_OnPush_26, false ) );
    KEY8.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY8_OnPush_27, false ) );
    KEY9.OnDigitalPush.Add( new InputChangeHandlerWrapper( KEY9_OnPush_28, false ) );
    PLAY.OnDigitalPush.Add( new InputChangeHandlerWrapper( PLAY_OnPush_29, false ) );
    PAUSE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PAUSE_OnPush_30, false ) );
    STOP.OnDigitalPush.Add( new InputChangeHandlerWrapper( STOP_OnPush_31, false ) );
    RECORD.OnDigitalPush.Add( new InputChangeHandlerWrapper( RECORD_OnPush_32, false ) );
    FFWD.OnDigitalPush.Add( new InputChangeHandlerWrapper( FFWD_OnPush_33, false ) );
    REWIND.OnDigitalPush.Add( new InputChangeHandlerWrapper( REWIND_OnPush_34, false ) );
    SKY.OnDigitalPush.Add( new InputChangeHandlerWrapper( SKY_OnPush_35, false ) );
    
    // Populated only after all signals and handlers are set, then published through NVRAM.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Creates the client. This is the only assignment of G_SKYCLIENT, and both FunctionMain and
/// SENDCMD depend on it having run.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    G_SKYCLIENT  = new SkyQClient();
    
    
}

/// <summary>
/// Passes the instance name, reference ID and encoding straight to SplusObject. All setup happens
/// in the initialize overrides, not here.
/// </summary>
public UserModuleClass_SKYQ__ZENVATIX__V2_01 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Reports null as 1 and any other object as 0, giving an integer result in place of a bool.
/// </summary>
public int IsNull ( object obj )
    {
    return (obj == null) ? 1 : 0;
    }


/// <summary>
/// Non-volatile structure that declares no fields beyond those of SplusStructureBase.
/// </summary>
[Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    /// <summary>
    /// Only forwards the owning module to the base constructor.
    /// </summary>
    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
}

/// <summary>
/// Thin wrapper over CMutex. WaitForMutex returns 1 when the base call succeeds and 0 when it does
/// not, the same integer convention as IsNull.
/// </summary>
public class __CMutex__ : Crestron.SimplSharp.CMutex
{
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

/// <summary>
/// Wrapper over CEvent with the same bool-to-int mapping. Reset, Set and Wait return 1 when the
/// base call returns true and 0 when it returns false, and Wait passes its timeout in milliseconds
/// through unchanged.
/// </summary>
public class __CEvent__ : Crestron.SimplSharp.CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}

}
}
