/*
 * Entity holding one network configuration record. It has required ProductionNumber and TesterId
 * ids, an optional date and an optional IsDHCP flag, with each address split into separate
 * nullable byte columns. The constructor starts settings as an empty HashSet, so a new record can
 * take related rows before it is saved.
 */
namespace VA5xxDatabase
{
    using System;
    using System.Collections.Generic;
    
    public partial class ethernet
    {
        public ethernet()
        {
            this.settings = new HashSet<setting>();
        }
    
        public int EthernetId { get; set; }
        public int ProductionNumber { get; set; }
        public int TesterId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<bool> IsDHCP { get; set; }
        /// <summary>
        /// Each address uses four columns, Byte1 to Byte4, and any of them may be null on its own,
        /// so rebuilding an address means checking all four. Nullable&lt;byte&gt; limits every part
        /// to 0..255.
        /// </summary>
        public Nullable<byte> IpByte1 { get; set; }
        public Nullable<byte> IpByte2 { get; set; }
        public Nullable<byte> IpByte3 { get; set; }
        public Nullable<byte> IpByte4 { get; set; }
        public Nullable<byte> GatewayByte1 { get; set; }
        public Nullable<byte> GatewayByte2 { get; set; }
        public Nullable<byte> GatewayByte3 { get; set; }
        public Nullable<byte> GatewayByte4 { get; set; }
        public Nullable<byte> SubnetByte1 { get; set; }
        public Nullable<byte> SubnetByte2 { get; set; }
        public Nullable<byte> SubnetByte3 { get; set; }
        public Nullable<byte> SubnetByte4 { get; set; }
        public Nullable<byte> DnsByte1 { get; set; }
        public Nullable<byte> DnsByte2 { get; set; }
        public Nullable<byte> DnsByte3 { get; set; }
        public Nullable<byte> DnsByte4 { get; set; }
        public string Hostname { get; set; }
        /// <summary>
        /// The MAC address takes six byte columns here, unlike devicedata, which keeps MacAdr as
        /// one decimal.
        /// </summary>
        public Nullable<byte> MacByte1 { get; set; }
        public Nullable<byte> MacByte2 { get; set; }
        public Nullable<byte> MacByte3 { get; set; }
        public Nullable<byte> MacByte4 { get; set; }
        public Nullable<byte> MacByte5 { get; set; }
        public Nullable<byte> MacByte6 { get; set; }
        public Nullable<int> MBTCP_ID { get; set; }
        public Nullable<int> MBTCP_Port { get; set; }
        public Nullable<int> MBTCP_WordOrder { get; set; }
    
        public virtual ICollection<setting> settings { get; set; }
    }
}
