/*
 * Shared enumerations for the shell; members named _LAST_ or __LAST__ mark the end of their list,
 * and initCommonVars stops at CommonVars.__LAST__.
 */
using System;

namespace Cash
{
    public enum TechnologyType
    {
        DOS_CMD,
        EXECUTABLE,
        GUI_APPLICATION, 
        BATCH_SCRIPT,
        POWERSHELL_V2,
        VB_SCRIPT,
        JAVA_SCRIPT,
        PERL_SCRIPT,
        DOT_NET,  
        MSI_INSTALLER,
        EXE_INSTALLER,
        WUS_INSTALLER,
        _LAST_
    }

    /// <summary>
    /// Positive values mean success or exit, zero means not supported, and negatives are failures,
    /// with FATAL the lowest Int32.
    /// </summary>
    public enum ReturnCode
    {
        EXIT = 2,
        SUCCESS = 1, 
        NOT_SUPPORTED = 0, 
        FAILED = -1,
        PATTERN_NOT_FOUND = -2,
        INVALID_PARAM_VALUE = -3,
        UNKNOWN = -4,
        FATAL = Int32.MinValue
    }

    public enum ParamTypes
    {
        BOOL, 
        INT, 
        STRING, 
        IPV4ADDRESS,
        __LAST__
    }

    public enum CLiExeMode
    {
        TEST, 
        PRODUCTION
    }

    public enum CliStreamSource
    {
        CONSOLE,
        SCRIPT_FILE
    }

    public enum CommonVars
    {
        LAST_USER_RESPONSE,
        __LAST__
    }

}
