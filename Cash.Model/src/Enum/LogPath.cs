/*
 * Five places numbered 1 to 5, each with a string in its Description; Desktop maps to disk_logo
 * and Login to login.
 */
using System;
using System.ComponentModel;

namespace Cash.Model.Enum
{
    public enum LogPath
    {
        [Description("disk_logo")]
        Desktop = 1,
        [Description("home_logo")]
        Home = 2,
        [Description("login")]
        Login = 3,
        [Description("sus_logo")]
        Suspension = 4,
        [Description("taskbar_logo")]
        Taskbar =5
    }
}
