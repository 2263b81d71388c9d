/*
 * Plain data record for one server: ports, host, name, ID, state.
 */
using System;

public class ServerList
{
    public int[]  Port;
    public String Host      = "203.0.113.10";
    public String HostName  = "123";
    public String ID        = "0";
    public int    state;
}
