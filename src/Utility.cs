using System.Collections.Generic;using System.Text;using System.Configuration;using System.Collections.Specialized;using System.Linq;using System.Diagnostics;using CVCommon.Message;using CVCommon;
using System;namespace ManagedLogger.MessageFramework{[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"),System.Diagnostics.DebuggerNonUserCodeAttribute()]public class Resource1{private static System.Resources.ResourceManager resourceMan;private static System.Globalization.CultureInfo resourceCulture;internal Resource1(){}
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]public static System.Resources.ResourceManager ResourceManager{get{if ((resourceMan == null)){resourceMan = new System.Resources.ResourceManager("ManagedLogger.MessageFramework.Resource1", typeof(Resource1).Assembly);}return resourceMan;}}
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]public static System.Globalization.CultureInfo Culture{get{return resourceCulture;}set{resourceCulture = value;}}
public static string _0x8000014000003E9{get{return ResourceManager.GetString("0x8000014000003E9", resourceCulture);}}
public static string _0x8000014000003EB{get{return ResourceManager.GetString("0x8000014000003EB", resourceCulture);}}
public static string _0x8000014000003EC{get{return ResourceManager.GetString("0x8000014000003EC", resourceCulture);}}
public static string _0x8000014000003ED{get{return ResourceManager.GetString("0x8000014000003ED", resourceCulture);}}
public static string _0x8000014000003FC{get{return ResourceManager.GetString("0x8000014000003FC", resourceCulture);}}
public static string _0x8000014000003FD{get{return ResourceManager.GetString("0x8000014000003FD", resourceCulture);}}
public static string _0x8000014000003FE{get{return ResourceManager.GetString("0x8000014000003FE", resourceCulture);}}
public static string _0x80000140000044E{get{return ResourceManager.GetString("0x80000140000044E", resourceCulture);}}
public static string _0x800001400000450{get{return ResourceManager.GetString("0x800001400000450", resourceCulture);}}
public static string _0x800001400000453{get{return ResourceManager.GetString("0x800001400000453", resourceCulture);}}
public static string _0x800001400000454{get{return ResourceManager.GetString("0x800001400000454", resourceCulture);}}
public static string _0x800001400000456{get{return ResourceManager.GetString("0x800001400000456", resourceCulture);}}
public static string _0x80000140000045A{get{return ResourceManager.GetString("0x80000140000045A", resourceCulture);}}
public static string _0x8000014000007D0{get{return ResourceManager.GetString("0x8000014000007D0", resourceCulture);}}
public static string _0x8000018000003EF{get{return ResourceManager.GetString("0x8000018000003EF", resourceCulture);}}
public static string _0x8000018000003F0{get{return ResourceManager.GetString("0x8000018000003F0", resourceCulture);}}
public static string _0x8000018000003F1{get{return ResourceManager.GetString("0x8000018000003F1", resourceCulture);}}
public static string _0x8000018000003F3{get{return ResourceManager.GetString("0x8000018000003F3", resourceCulture);}}
public static string _0x8000018000003F5{get{return ResourceManager.GetString("0x8000018000003F5", resourceCulture);}}
public static string _0x800001800000451{get{return ResourceManager.GetString("0x800001800000451", resourceCulture);}}
public static string _0x800001800000455{get{return ResourceManager.GetString("0x800001800000455", resourceCulture);}}
public static string _0x8000020000003EA{get{return ResourceManager.GetString("0x8000020000003EA", resourceCulture);}}
public static string _0x8000020000003EE{get{return ResourceManager.GetString("0x8000020000003EE", resourceCulture);}}
public static string _0x8000020000003F2{get{return ResourceManager.GetString("0x8000020000003F2", resourceCulture);}}
public static string _0x8000020000003F4{get{return ResourceManager.GetString("0x8000020000003F4", resourceCulture);}}
public static string _0x8000020000003F6{get{return ResourceManager.GetString("0x8000020000003F6", resourceCulture);}}
public static string _0x80000200000044D{get{return ResourceManager.GetString("0x80000200000044D", resourceCulture);}}
public static string _0x80000200000044F{get{return ResourceManager.GetString("0x80000200000044F", resourceCulture);}}
public static string _0x800002000000452{get{return ResourceManager.GetString("0x800002000000452", resourceCulture);}}
public static string _0x800002000000457{get{return ResourceManager.GetString("0x800002000000457", resourceCulture);}}
public static string _0x800002000000458{get{return ResourceManager.GetString("0x800002000000458", resourceCulture);}}
public static string _0x800002000000459{get{return ResourceManager.GetString("0x800002000000459", resourceCulture);}}
public static string _0x8000020000004B1{get{return ResourceManager.GetString("0x8000020000004B1", resourceCulture);}}
public static string _0x8000020000004B2{get{return ResourceManager.GetString("0x8000020000004B2", resourceCulture);}}
public static string _0x8000020000007CE{get{return ResourceManager.GetString("0x8000020000007CE", resourceCulture);}}
public static string _0x8000020000007CF{get{return ResourceManager.GetString("0x8000020000007CF", resourceCulture);}}
public static string SUBSYSTEMMESSAGE{get{return ResourceManager.GetString("SUBSYSTEMMESSAGE", resourceCulture);}}
}}


namespace CVCommon
{
    public class MessageMapManager
    {
        Dictionary<UInt16, MsgCodeMap> subsystemMsgCodeMap;
        MsgCodeMap fast2cvltMap;

        #region singleton

        private static MessageMapManager _instance;
        public static MessageMapManager instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (typeof(MessageMapManager))
                    {
                        if (_instance == null)
                            _instance = new MessageMapManager();
                    }
                }
                return _instance;
            }
        }

        #endregion

        #region overloaded indexer

        public string this[UInt16 subsystem,UInt64 extCode, params object[] args]
        {
            get
            {
                MsgCodeMap map = null;
                string message = string.Empty;
                UInt64 caltanoCode = 0;
                subsystemMsgCodeMap.TryGetValue(subsystem,out map);
                if (map != null)
                {
                    if (map.tpartyMsgCodeToCVMsgMap.TryGetValue(extCode, out caltanoCode))
                        return CVCommon.Message.ResourceFormatter.GetString(string.Format("0X{0:X16}", caltanoCode), args);
                }

                return message;
            }

        }


        public string this[UInt16 subsystem, Exception exceptionObj, params object[] args]
        {
            get
            {
                MsgCodeMap map = null;
                string message = string.Empty;
                UInt64 caltanoCode = 0;
                UInt32 extCode;
                bool found = false;
                subsystemMsgCodeMap.TryGetValue(subsystem, out map);
                if (map != null)
                {
                    if (map.exceptionTranslator != null && map.exceptionTranslator(exceptionObj, out  extCode))
                    {
                        caltanoCode = LookupExtCode(extCode,subsystem); 
                        if(caltanoCode != UInt64.MaxValue)
                        {
                            found = true;
                            
                        }
                    }
                    found = found || map.tpartyExcptToCVMsgMap.TryGetValue(exceptionObj.GetType().FullName, out caltanoCode);
                    
                    if(found)
                        return CVCommon.Message.ResourceFormatter.GetString(string.Format("0X{0:X16}", caltanoCode), args);
                }

                return message;
            }

        }

        #endregion
        public UInt64 LookupExtCode(UInt64 extCode,UInt16 subsystem)
        {
            
            UInt64 caltanoCode = UInt64.MaxValue;
            MsgCodeMap map = null;
            subsystemMsgCodeMap.TryGetValue(subsystem, out map);
            if (map == null || !map.tpartyMsgCodeToCVMsgMap.TryGetValue(extCode, out caltanoCode))
                caltanoCode = UInt64.MaxValue;
            return caltanoCode;
                
        }

        public UInt64 LookupException(Exception excptObj,UInt16 subsystem)
        {
            UInt64 caltanoCode = UInt64.MaxValue;
            MsgCodeMap map = null;
            subsystemMsgCodeMap.TryGetValue(subsystem, out map);
            if(map == null || !map.tpartyExcptToCVMsgMap.TryGetValue(excptObj.GetType().FullName, out  caltanoCode))
                caltanoCode = UInt64.MaxValue;
            return  caltanoCode;

        }
        private MessageMapManager()
        {
            #region MAP THE FAST UPDATED MESSAGE CODES TO OUR CALTANO CODES
            fast2cvltMap = new MsgCodeMap();
            fast2cvltMap.exceptionTranslator = CVCommon.Message.FASTExceptionHelper.RetrieveMessageCode;
            
            
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1001] = 0x8000014000003E9;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1002] = 0x8000020000003EA;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1003] = 0x8000014000003EB;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1004] = 0x8000014000003EC;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1005] = 0x8000014000003ED;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1006] = 0x8000020000003EE;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1007] = 0x8000018000003EF;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1008] = 0x8000018000003F0;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1009] = 0x8000018000003F1;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1010] = 0x8000020000003F2;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1011] = 0x8000018000003F3;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1012] = 0x8000020000003F4;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1013] = 0x8000018000003F5;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1014] = 0x8000020000003F6;

            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1020] = 0x8000014000003FC;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1021] = 0x8000014000003FD;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1022] = 0x8000014000003FE;



            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1101] = 0x80000200000044D;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1102] = 0x80000140000044E;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1103] = 0x80000200000044F;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1104] = 0x800001400000450;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1105] = 0x800001800000451;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1106] = 0x800002000000452;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1107] = 0x800001400000453;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1108] = 0x800001400000454;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1109] = 0x800001800000455;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1110] = 0x800001400000456;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1111] = 0x800002000000457;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1112] = 0x800002000000458;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1113] = 0x800002000000459;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1114] = 0x80000140000045A;

            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1201] = 0x8000020000004B1;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1202] = 0x8000020000004B2;

            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1998] = 0x8000020000007CE;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[1999] = 0x8000020000007CF;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[2000] = 0x8000014000007D0;
            fast2cvltMap.tpartyMsgCodeToCVMsgMap[0] = 0x800000000000000;
            fast2cvltMap.tpartyExcptToCVMsgMap["no.fast.ds.search.SearchEngineException"] = 0x8000028000000100;
            fast2cvltMap.tpartyExcptToCVMsgMap["no.fast.ds.search.QueryException"] = 0x8000028000000200;
            fast2cvltMap.tpartyExcptToCVMsgMap["no.fast.ds.search.ParseException"] = 0x8000028000000300;
            fast2cvltMap.tpartyExcptToCVMsgMap["no.fast.ds.search.ResultException"] = 0x8000028000000400;
            fast2cvltMap.tpartyExcptToCVMsgMap["no.fast.ds.search.ModifierException"] = 0x8000028000000500;
            fast2cvltMap.tpartyExcptToCVMsgMap["no.fast.ds.search.ModifierDetachedException"] = 0x8000028000000600;
            fast2cvltMap.tpartyExcptToCVMsgMap["no.fast.ds.common.FastException"] = 0x8000028000000000;
            #endregion

            subsystemMsgCodeMap = new Dictionary<ushort, MsgCodeMap>();
            subsystemMsgCodeMap[CVCommon.Message.Constants.Subsystem.FAST] = fast2cvltMap;
        
        }
    }
    class MsgCodeMap
    {
      
        public Dictionary<UInt64, UInt64> tpartyMsgCodeToCVMsgMap;
        public Dictionary<string, UInt64> tpartyExcptToCVMsgMap;
        internal delegate bool  ExceptionToMessageCode(Exception se, out UInt32 msgcode);
        internal ExceptionToMessageCode exceptionTranslator;

        public MsgCodeMap()
        {
            tpartyMsgCodeToCVMsgMap = new Dictionary<ulong, ulong>();
            tpartyExcptToCVMsgMap = new Dictionary<string, UInt64>();
            exceptionTranslator = null;
        }
    }
}
namespace CVCommon.Config
{
    public static class EnvHelper
    {
        public static bool setGalaxyEnv(string instanceName = null)
        {
            string errorMessage = "Unable to set Path Environment variable";
            bool success = false;

            // When no instance name is passed in, look for the AppSetting key INSTANCE_NAME.
            if (string.IsNullOrWhiteSpace(instanceName))
            {
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                if (appSettings.AllKeys.Contains("INSTANCE_NAME"))
                {
                   instanceName = appSettings["INSTANCE_NAME"];
                }
          
            }

            bool pathSetForSession = false;
            if (!string.IsNullOrWhiteSpace(instanceName))
            {
                string galaxyEnvironmentName = string.Format("CV_{0}", instanceName);

                // Get the value of the instance's environment variable.
                string galaxyEnv = Environment.GetEnvironmentVariable(galaxyEnvironmentName);
                
                // retrieve path variable.
                string path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;

                // the path must already contain the instance's environment value
                success = (path != null && galaxyEnv != null && (path.ToLower()).Contains(galaxyEnv.ToLower()));
                
                // otherwise prepend the instance's environment value to the current path
                if(!success)
                {

                    if (String.IsNullOrEmpty(galaxyEnv))
                    {
                        errorMessage = String.Format("Environment variable {0} value not found.. Failure to initialize environment.", galaxyEnvironmentName);
                    }
                    else
                    {

                       
                        path = galaxyEnv + ";" + path;

                        //Provide the updated path to the environment.
                        Environment.SetEnvironmentVariable("PATH", path);
                        success = true;
                        pathSetForSession = true;
                    }

                    // failures writing to the event log are ignored here
                    try
                    {
                        EventLog.WriteEntry("DM2Web", string.Format("Environment Path for current process set to new value: {0}", path), EventLogEntryType.Information);
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                errorMessage = "Instance name for Pelvevel software is unknown, so unable to update Path environment variable as needed.";
            }
            if (pathSetForSession)
            {
                 EventLog.WriteEntry("DM2Web", String.Format("Environment path = [{0}]",Environment.GetEnvironmentVariable("PATH")));
            }
            if (!success)
            {
                EventLog.WriteEntry("DM2Web", errorMessage, EventLogEntryType.Warning);
            }
            return success;
        }
    }
}
namespace CVCommon.Message {
	public class CVMessage {
	    protected Stack<MessageInfo> messageStack;

        public MessageInfo LastMessage
        {
            get
            {
                if (messageStack.Count > 0)
                    return messageStack.Peek();
                else
                    return null;
            }
        }
	    public CVMessage() { Init(); }


        public CVMessage(MessageInfo msg, string customMessage) { Init(); msg.AppendCustomMessage(customMessage); this.messageStack.Push(msg); }
        public CVMessage(MessageInfo msg) { Init(); this.messageStack.Push(msg); }

        public CVMessage(UInt64 msgCode, string customMsg, params object[] args) { Init(); MessageInfo info = new MessageInfo(msgCode, customMsg, args);  messageStack.Push(info); }

        private void Init()
        {
            if (this.messageStack == null)
                this.messageStack = new Stack<MessageInfo>();
        }

        public CVMessage(UInt16 subsystem, UInt16 severity, UInt32 code, string customMessage, params object[] args)
        {
            Init();
            MessageInfo info = new MessageInfo(new MessageCode(code, severity, subsystem), customMessage, args);
            messageStack.Push(info);
        }

        public CVMessage(UInt16 subsystem, Exception e, string customMessage, params object[] args)
        {
            Init();
            MessageInfo info = new MessageInfo(e, subsystem, customMessage, args);
            messageStack.Push(info);
        }

        public CVMessage(CVMessage cvmsg)
        {
            Init();
            foreach (MessageInfo emsg in cvmsg.messageStack.Reverse())
                this.messageStack.Push(emsg);
        }

        public void AppendMessage(MessageInfo msg) { this.messageStack.Push(msg); }

        public void AppendMessage(CVMessage cvmsg) { foreach (MessageInfo emsg in cvmsg.messageStack.Reverse()) this.messageStack.Push(emsg); }

        public void RemoveLastMessage() { this.messageStack.Pop(); }

        public string FormattedMsgList 
        { 
            get { 
                StringBuilder sb =new StringBuilder(); 
                foreach (MessageInfo msg in MessageList) 
                    sb.Append(FormatMessage(msg) + "\n"); 
                return sb.ToString(); 
            }
	    }

        public string LastMessageString { get { return LastMessage == null ? String.Empty : FormatMessage(LastMessage); } }
        public string LastMessageStringLocalized { get { return LastMessage == null ? String.Empty : LastMessage.message; } }


        protected static string FormatMessage(MessageInfo msg)
        {
            StringBuilder formatmsg = new StringBuilder();
            if (!string.IsNullOrEmpty(msg.context))
                formatmsg.AppendFormat("{0},Subsystem:[{1}] reported the following message:[{2}]", msg.context, msg.subsystem, msg.message);
            else
                formatmsg.AppendFormat("Subsystem:[{0}] reported the following message:[{1}]", msg.subsystem, msg.message);

            if (msg.currentException != null)
                formatmsg.AppendFormat("\n The underlying exception was:{0} and the message:{1}", msg.currentException.GetType().FullName,msg.currentException.Message);
            return formatmsg.ToString();
        }
        public Stack<MessageInfo> MessageList  { 
            get 
            { 
                return this.messageStack; 
            } }

        public static implicit operator ulong(CVMessage msg)
        {
            if (msg.messageStack.Count > 0)
                return msg.messageStack.Peek();
            else
                return 0;
        }

        public static implicit operator Exception(CVMessage msg)
        {
            if (msg.messageStack.Count > 0)
                return msg.messageStack.Peek();
            else
                return null;
        }
    }

    public class MessageID
    {
        public UInt16 subsystem;
        public UInt16 severity;
        public UInt32 code;

        public MessageID() { }
    }
    
    public class MessageCode
    {
        const int  SEV  = 0x20;
        const int  SUB  = 0x30;
        UInt64 msgCode;
        
        public MessageCode(UInt32 code, UInt16 severity, UInt16 subsystem)
        {

            msgCode = ((UInt64)subsystem << SUB) | ((UInt64)severity << SEV) | code;
        }
        
        public MessageCode(MessageID err)
        {

            msgCode = ((UInt64)err.subsystem << SUB) | ((UInt64)err.severity << SEV) | err.code;
        }
        public MessageCode(MessageCode msgcode) { msgCode = msgcode; }
        public MessageCode(UInt64 msgcode) { msgCode = msgcode; }


        public UInt16 susbsystem { get { return (UInt16)(msgCode >> SUB); } }
        public UInt16 severity { get { return (UInt16)((msgCode >> SEV) & 0xFFFF) ; } }
        public UInt32 code { get { return (UInt32)(msgCode & 0xFFFFFFFF); } }


        public UInt64 msgNum { get { return this.msgCode; } }
        public MessageID ID
        {
            get
            {
                MessageID id = new MessageID();
                id.code = this.code;
                id.severity = this.severity;
                id.subsystem = susbsystem;
                return id;
            }
        }

        public static implicit operator UInt64(MessageCode msgcode)
        {
            return msgcode.msgCode;

        }

        public static implicit operator string(MessageCode msgcode)
        {
            return msgcode.msgCode.ToString();
        }

    }

    public class MessageInfo
    {
        UInt64 _code;
        string _message;
        Exception _currentException;
        string _context;
        string _subsystem;

        public UInt64 code { get { return _code; } }
        public  string message { get { return _message; } }
        public Exception currentException { get { return _currentException; } }
        public string context { get { return _context; } set { _context = value; } }
        public string subsystem { get { return _subsystem; } }

        

        public MessageInfo(MessageInfo emsg) { _code = emsg.code; _message = emsg.message; _context = emsg.context; _subsystem = emsg.subsystem; _currentException = emsg._currentException; }

        public void AppendCustomMessage(string customMsg) 
        { 
            StringBuilder sb = new StringBuilder(); 
            if (!string.IsNullOrEmpty(customMsg)) { 
                sb.AppendFormat("{0}. {1}", context, customMsg);
                context = sb.ToString(); 
            } 
        }

        public MessageInfo(Exception e, UInt16 subsystem,string ctxt, params object[] args) 
        { 
            this._code = 0; 
            this._subsystem = String.Empty;
            CVCommon.Message.Constants.Subsystem.SubsystemMap.TryGetValue(subsystem, out this._subsystem);
            this._message = Lookup(e, subsystem, args);
            this._context = ctxt; 
            this._currentException = e; 
        }
        public MessageInfo(UInt64 msgcode,string ctxt, params object[] args) 
        { 
            this._code = msgcode;
            this._message = Lookup(msgcode, args); 
            this._context = ctxt; 
        }


        public MessageInfo(UInt64 extMsgCode, UInt16 subsyst, string ctxt, params object[] args)
        {
            
            _code = MessageMapManager.instance.LookupExtCode(extMsgCode, subsyst);
            this._subsystem = String.Empty;
            this._message = String.Empty;
            CVCommon.Message.Constants.Subsystem.SubsystemMap.TryGetValue(subsyst, out this._subsystem);
            try
            {
                this._message = MessageMapManager.instance[subsyst, extMsgCode, args];
            }
            catch(Exception)
            {}
            this._context = ctxt;

        }
        public static implicit operator string(MessageInfo msg) 
        { 
            StringBuilder sb = new StringBuilder(); 
            sb.AppendFormat( " {0} , The subsystem[{1}],reported - {2}",msg._context,msg._subsystem,msg.message); 
            
            if (msg.currentException != null) sb.AppendFormat( "\nThe underlying top level Exception was: {0} and the Message: {1}",msg.currentException.GetType().FullName, msg.currentException.Message); 
            
            return sb.ToString(); 
        }
        public static implicit operator UInt64(MessageInfo msg) { return msg._code; }
        public static implicit operator Exception(MessageInfo msg) { return msg._currentException; }

        public static string Lookup(UInt64 msgCode, params object[] args)
        {
            string shortMsg = String.Empty;
            try
            {
                shortMsg = ResourceFormatter.GetString(string.Format("0X{0:X16}", msgCode), args);
            }
            catch (Exception)
            {
            }
            return shortMsg;
        }

        public static string Lookup(Exception e, UInt16 susbsys, params object[] args)
        {
            string shortMsg = String.Empty;
            try
            {
                shortMsg = MessageMapManager.instance[susbsys, e, args];
            }
            catch (Exception)
            {
            }
            return shortMsg;
        }



        public static string ExtCodeLookup(UInt64 extMsgCode, UInt16 subsystem, params object[] args)
        {
            return MessageMapManager.instance[subsystem, extMsgCode, args];
        }
    }

    class ResourceFormatter
    {
    public static string GetString(string resourceId, params object[] objects)
        {
            string returnString = string.Empty;
            string temp = ResourceFormatter.ResourceManagerInstance.Instance.GetString(resourceId);
            if (!String.IsNullOrEmpty(temp))
                returnString = String.Format(temp, objects);

            return returnString;


        }

        

        class ResourceManagerInstance
        {        
            static System.Resources.ResourceManager _instance;
		    ResourceManagerInstance()
		    { }
		
		    protected static System.Resources.ResourceManager CreateInstance()
		    {
                return new System.Resources.ResourceManager("ManagedLogger.MessageFramework.resources.MessageResource", System.Reflection.Assembly.GetExecutingAssembly());
                
		    }
		
		    public static System.Resources.ResourceManager Instance
		    {
			    get
			    {
				    if (_instance == null)
				    {
					    lock (typeof(ResourceFormatter.ResourceManagerInstance))
					    {
						    if (_instance == null)
							    _instance = CreateInstance();
					    }
				    }
				    return _instance;
			    }
		    }
	    }
    }

    public static class FASTExceptionHelper
    {
        const string codestring = " Code: ";
        const int codelength = 5;
        const int substrcodeoffset = 6;

        public static bool RetrieveMessageCode(Exception se, out UInt32 fastmsgcode)
        {
            bool found = false;
            int faststringcodeoffset = se.Message.LastIndexOf(codestring);
            fastmsgcode = UInt32.MaxValue;
            if (faststringcodeoffset != -1)
            {
                string fastcode = se.Message.Substring(faststringcodeoffset);
                if (!string.IsNullOrEmpty(fastcode))
                {
                    found = UInt32.TryParse(fastcode.Substring(substrcodeoffset, Math.Min(codelength, fastcode.Length - substrcodeoffset)), out fastmsgcode);
                }
            }

            return found;
        }
    }
}
namespace CVCommon.Message.Constants
{
	public static class Subsystem
	{
        public const UInt16 QSDK = 0x1;
        public const UInt16 SHAREPOINT = 0x400;

        public const UInt16 FAST = 0x800;
        public const UInt16 FASTCVLTQUERY = 0x802;
        public const UInt16 FASTCVLTXML = 0x804;
        public const UInt16 SQLSERVER = 0x1000;
        public const UInt16 SQLSERVERDBCON = 0x1002;
        public static Dictionary<UInt16, string> SubsystemMap;
		static Subsystem()
		{
			SubsystemMap = new Dictionary<ushort, string>();
            SubsystemMap[QSDK] = "QSDK";
            SubsystemMap[SHAREPOINT]  = "SHAREPOINT";
			SubsystemMap[FAST]  = "FAST";
			SubsystemMap[FASTCVLTQUERY]  = "CALTANO-FAST-QUERY";
            SubsystemMap[FASTCVLTXML] = "CALTANO-FAST-XML";
            SubsystemMap[SQLSERVER] = "SQLSERVER";
            SubsystemMap[SQLSERVERDBCON] = "SQLSERVER-DB-CONNECTION";
	
		}
		
	}

    public class QuerySystem
    {
        public const ulong SearchSubmissionFailed = 0x8040020000000001;
        public const ulong QueryBuildFailed       = 0x8040020000000002;
        public const ulong NullQuery              = 0x8040020000000003;
    }

	public class General
	{
		public const ulong OperationSuccess	    = 0x0;
		public const ulong SubsystemMsg			= 0x1;
		public const ulong NullReference		= 0x2000000001;
		public const ulong UnCaughtExcpt		= 0x2000000002; 
		
	}
}
