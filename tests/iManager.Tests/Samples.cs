/*
 * Writes extra case files under a given root, so tests can pass these methods to the Lab
 * constructor as setup. Each public method writes one scenario through Write: host names that are
 * expected not to match, hosts given only by address, or an old-format case with a plugin session.
 * Texts are stored with LF line endings and without the leading newline each verbatim literal
 * starts with.
 */
using System;
using System.IO;

namespace iManager.Tests
{
    /// <summary>Test cases beside the sample lab's, written into a lab copy before the start.</summary>
    public static class Samples
    {
        /// <summary>
        /// Converts the backslash path to the platform's separator, creates missing folders, and
        /// changes CRLF to LF before trimming leading newlines, so the newline right after @" is
        /// dropped. An existing file at the path is overwritten.
        /// </summary>
        static void Write(string root, string relative, string text)
        {
            string path = Path.Combine(root, relative.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text.Replace("\r\n", "\n").TrimStart('\n'));
        }

        /// <summary>A case in the old format, whose plugin session names its hosts by address.</summary>
        public static void OldPluginCase(string root)
        {
            // The plugin file sits in COMA_PLUGIN and is reached only by name through
            // plug_session_config below; its client and server hosts are addresses that the host
            // test expects to resolve to LIN-2 and UE-2.
            Write(root, @"COMA_PLUGIN\plug1.txt", @"
script_name=plug1
data_server_host=127.0.0.32
data_server_host_login=ue
data_server_host_password=ue
data_server_host_type=android
data_client_host=127.0.0.22
data_client_host_login=iperf
data_client_host_password=iperf
data_client_host_type=linux
data_epc_endpoint_ip=127.0.0.122
data_ue_endpoint_ip_regexp=127.0.0.132
data_direction=dl
data_rate=5M
data_packet_length=1400
data_protocol=udp
data_duration=60
data_server_string=iperf -s
data_client_string=iperf -c
data_iperf_log=no
");
            // Old-format case: direct host names plus plug_session=yes pointing at plug1.txt.
            Write(root, @"COMA_CONFIG\OLD\old_case.txt", @"
script_name=DL_UDP_2UE_AWGN_PL
atten_jfw=yes
atten_telnet_host_name=JFW-1
atten_ports_list=1,2
atten_start=0
atten_stop=60
atten_step=2
atten_max=90
data_iperf_log=yes
data_client_host_name=LIN-1
data_server_host_name=UE-1
data_direction=dl
data_rate=10M
data_packet_length=1400
data_protocol=udp
data_duration=60
data_server_string=iperf -s
data_client_string=iperf -c
plug_session=yes
plug_session_config=plug1.txt
");
        }

        /// <summary>A case whose tuner, session hosts and log server the lab does not know.</summary>
        public static void UnknownHosts(string root)
        {
            // Every host name here ends in -7, and the tests expect each one to give a Mismatch
            // cell and a refused save.
            Write(root, @"COMA_CONFIG\DL\unknown.txt", @"
script_name=DL_UDP_1UE_AWGN_PL
atten_jfw=yes
atten_telnet_host_name=JFW-7
atten_ports_list=1,2
data_iperf_log=no
data_client_host_name=LIN-7
data_server_host_name=UE-7
data_direction=dl
data_rate=10M
data_packet_length=1400
data_protocol=udp
data_duration=60
data_server_string=iperf -s
data_client_string=iperf -c
log_service_enable=yes
log_service_host_name=LOG-7
log_service_dir=C:\logs
log_service_script=s.bat
log_service_arguments=-a
");
        }

        /// <summary>A case that names its tuner, its log server and its session hosts by address only.</summary>
        public static void AddressedHosts(string root)
        {
            // Tuner and log server are given by address with port or login and no host name;
            // script_name and data_direction say UL although the file sits under DL.
            Write(root, @"COMA_CONFIG\DL\addressed.txt", @"
script_name=UL_UDP_1UE_AWGN_PL
atten_jfw=yes
atten_telnet_host=127.0.0.11
atten_telnet_port=3001
atten_ports_list=3,4
data_iperf_log=no
data_client_host_name=UE-9
data_server_host_name=LIN-2
data_direction=ul
data_rate=10M
data_packet_length=1400
data_protocol=udp
data_duration=60
data_server_string=iperf -s
data_client_string=iperf -c
log_service_enable=yes
log_service_host=127.0.0.41
log_service_host_login=log
log_service_host_password=log
log_service_type=Win_TSHARK
log_service_dir=C:\logs
log_service_script=s.bat
log_service_arguments=-a
");
        }
    }
}
