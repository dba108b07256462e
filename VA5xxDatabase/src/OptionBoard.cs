/*
 * Holds one optionboard record for a production number: a date, one optional flag per option such
 * as HART, Profibus or Pressure, version and VATest_Typ strings, and a link to its va5xx. Each
 * flag can be null, which is distinct from false.
 */
namespace VA5xxDatabase
{
    using System;

    public partial class optionboard
    {
        public int OptionId { get; set; }
        public int ProductionNumber { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<bool> AnaOutGalv { get; set; }
        public Nullable<bool> AnaOutPassiv { get; set; }
        public Nullable<bool> ImpOut { get; set; }
        public Nullable<bool> RS485_MB_RTU { get; set; }
        public Nullable<bool> Ethernet_MB_TCP { get; set; }
        public Nullable<bool> Profibus { get; set; }
        public Nullable<bool> HART { get; set; }
        public Nullable<bool> M_Bus { get; set; }
        public string OptBoardVers { get; set; }
        public Nullable<bool> EthernetPoE_MB_TCP { get; set; }
        public Nullable<bool> Pressure { get; set; }
        public string VATest_Typ { get; set; }
    
        public virtual va5xx va5xx { get; set; }
    }
}
