/*
 * Collects the numeric constants a Modbus client of the VA500 device family works with: a set of
 * bit flags for the device error word, two RTU timeouts, and many 16-bit register addresses
 * grouped by topic (identity, measurements, settings, interfaces, calibration and factory
 * functions). No method or state lives here; other code reads these values when it builds requests
 * or decodes replies. Several values appear under two names, and many items have a separate write
 * address next to their read address, so the exact constant chosen matters.
 */
using System;

namespace VA500_ModbusLib
{
    /// <summary>
    /// Every member is a public const, so C# copies each value into any assembly that uses it at
    /// compile time; after changing a value here, rebuild the code that depends on it, or it keeps
    /// the old number.
    /// </summary>
    public class VA500_ModBusDefs
    {
        // Fehlercodes
        public const int ERR_NONE = 0;
        /// <summary>
        /// From here through ERR_BUSY each value is a distinct power of two, so several conditions
        /// can be combined in one integer with OR and tested with AND, while ERR_NONE (0) means no
        /// bit is set. Example: a code of 130 has ERR_LOW_VOLTAGE (2) and ERR_TEMP_OUT_OF_RANGE
        /// (128) set.
        /// </summary>
        public const int ERR_DEVICE_NOT_CALIBRATED = 1;
        public const int ERR_LOW_VOLTAGE = 2;
        public const int ERR_TEMP_SENS = 4;
        public const int ERR_HEAT_SENS = 8;
        public const int ERR_INTERNAL = 16;
        public const int ERR_HEATER_NOT_CAL = 32;
        public const int ERR_TEMP_NOT_CAL = 64;
        public const int ERR_TEMP_OUT_OF_RANGE = 128;
        /// <summary>
        /// DIRECTION, and CALZEROPNT further down, belong to the same bit sequence without the ERR_
        /// prefix, so a simple "code != 0" test also becomes true when only bit 256 or bit 8192 is
        /// set.
        /// </summary>
        public const int DIRECTION = 256;
        public const int ERR_LOW_VOLT_4_20mA = 512;
        public const int ERR_NEXT_CALDATE_ELAPSED = 1024;
        public const int ERR_DIR_CALIBRATION = 2048;
        public const int ERR_CONDITIONING = 4096;
        public const int CALZEROPNT = 8192;
        public const int ERR_PRESSURE = 16384;
        public const int ERR_DELTAPRESS = 32768;
        /// <summary>
        /// 65536 is bit 16, so a word that includes this flag needs 17 bits; it fits in int but not
        /// in a UInt16 like the addresses below.
        /// </summary>
        public const int ERR_BUSY = 65536;

        // andere Defs

        public const int MB_RTU_WRITE_TO    = 2000;
        public const int MB_RTU_READ_TO     = 2000;
        // Schreiben / Lesen
        public const UInt16 MOD_ADR_CAL_DATE = 0x000A;
        /// <summary>
        /// The _WR constants hold addresses different from their unsuffixed partners (0x000A
        /// against 0xEA74 here), so the two are not interchangeable.
        /// </summary>
        public const UInt16 MOD_ADR_CAL_DATE_WR = 0xEA74;
        public const UInt16 MOD_ADR_RTCOUNT = 0x000E;
        public const UInt16 MOD_ADR_CODESIG_APP = 0x0010;


        // Allgemeine Informationen
        public const UInt16 MOD_ADR_BRANDNAME = 0x0016;
        public const UInt16 MOD_ADR_BRANDNAME_WR = 0xEC70;
        public const UInt16 MOD_ADR_GET_LockState = 0x001A;
        public const UInt16 MOD_ADR_OPTIONBOARD = 0x001C;
        public const UInt16 MOD_ADR_COMPANYNAME = 0x0020;
        public const UInt16 MOD_ADR_SWOPTIONS = 0x0028;
        public const UInt16 MOD_ADR_ExtSensorSerial = 0x002A;
        public const UInt16 MOD_ADR_ExtSensorSwV = 0x002C;
        /// <summary>
        /// The lowercase hex digit is the same value as 0x002E; C# ignores the case of hex digits.
        /// </summary>
        public const UInt16 MOD_ADR_ExtSensorHwV = 0x002e;

        // Optionsboard data
        public const UInt16 MOD_ADR_PRODUCTION_CODE_WR = 0xEA6C;
        public const UInt16 MOD_ADR_PRODUCTION_DATE = 0x0008;
        public const UInt16 MOD_ADR_PRODUCTION_DATE_WR = 0xEA70;
        public const UInt16 MOD_ADR_PARTNUM = 0x000C;
        public const UInt16 MOD_ADR_PARTNUM_WR = 0xEA78;
        public const UInt16 MOD_ADR_VARIANT = 0x001E;
        public const UInt16 MOD_ADR_VARIANT_WR = 0xEA8C;

        /// <summary>
        /// Used under its name as it stands; it pairs with the write address below.
        /// </summary>
        public const UInt16 MOD_ADR_OPTIONBOARD_HWV_ = 0x0024;
        public const UInt16 MOD_ADR_OPTIONBOARD_HWV_WR = 0xEA90;

        // Messwerte

        public const UInt16 MOD_ADR_SPECIFIC_DATA = 0xEEAE;

        /// <summary>
        /// From 0x03E8 (1000) to 0x0410 the 21 measurement addresses step by two with no gaps.
        /// </summary>
        public const UInt16 MOD_ADR_Flow = 0x03E8;
        public const UInt16 MOD_ADR_ConsumptionUP = 0x03EA;
        public const UInt16 MOD_ADR_ConsumptionLO = 0x03EC;
        public const UInt16 MOD_ADR_VELOCITY = 0x03EE;
        public const UInt16 MOD_ADR_TEMP = 0x03F0;
        public const UInt16 MOD_ADR_PCBTEMP = 0x03F2;
        public const UInt16 MOD_ADR_SupplyVoltage = 0x03F4;
        public const UInt16 MOD_ADR_MAXSPEED = 0x03F6;
        public const UInt16 MOD_ADR_MAXFLOW = 0x03F8;
        public const UInt16 MOD_ADR_ERRORCODE = 0x03FA;

        public const UInt16 MOD_ADR_FlowMin = 0x03FC;
        public const UInt16 MOD_ADR_FlowMax = 0x03FE;
        public const UInt16 MOD_ADR_FlowAV = 0x0400;
        public const UInt16 MOD_ADR_ConsumptionAV = 0x0402;

        public const UInt16 MOD_ADR_TEMPMin = 0x0404;
        public const UInt16 MOD_ADR_TEMPMax = 0x0406;
        public const UInt16 MOD_ADR_TEMPAV = 0x0408;

        public const UInt16 MOD_ADR_VELOCITYMin = 0x040A;
        public const UInt16 MOD_ADR_VELOCITYMax = 0x040C;
        public const UInt16 MOD_ADR_VELOCITYAV = 0x040E;
        public const UInt16 MOD_ADR_GLOBALPULSES = 0x0410;

        public const UInt16 MOD_ADR_PRESSURE = 0x0412;
        public const UInt16 MOD_ADR_PRESSUREMIN = 0x0414;
        public const UInt16 MOD_ADR_PRESSUREMAX = 0x0416;

        /// <summary>
        /// DELTAPRESSURE leaves a gap after PRESSUREMAX (0x0416), so 0x0418 to 0x041E have no name
        /// in this class.
        /// </summary>
        public const UInt16 MOD_ADR_DELTAPRESSURE = 0x0420;

        public const UInt16 MOD_ADR_SPECIAL_TEST1 = 0x0444;
        public const UInt16 MOD_ADR_SPECIAL_TEST2 = 0x0446;
        public const UInt16 MOD_ADR_SPECIAL_TEST3 = 0x0448;
        public const UInt16 MOD_ADR_SPECIAL_TEST4 = 0x044A;

        /// <summary>
        /// 0x2712 is 10002, far from the other measurement addresses near 1000.
        /// </summary>
        public const UInt16 MOD_ADR_ConsumptionLUP = 0x2712;

        public const UInt16 MOD_ADR_ConsumptionLLO = 0x2714;

        // für COMATE
        public const UInt16 MOD_ADR_CHKPNTS_COMATE = 0x4e20;

        public const UInt16 LEN_CHKPNTS_COMATE = 0x001e;

        /// <summary>
        /// REF__01 equals the block start, and each REF/SENS pair sits two apart with six between
        /// pairs (0x4E20, 0x4E22, then 0x4E26).
        /// </summary>
        public const UInt16 MOD_ADR_REF__01 = 0x4e20;
        public const UInt16 MOD_ADR_SENS_01 = 0x4e22;
        public const UInt16 MOD_ADR_REF__02 = 0x4e26;
        public const UInt16 MOD_ADR_SENS_02 = 0x4e28;
        public const UInt16 MOD_ADR_REF__03 = 0x4e2c;
        public const UInt16 MOD_ADR_SENS_03 = 0x4e2e;
        public const UInt16 MOD_ADR_REF__04 = 0x4e32;
        public const UInt16 MOD_ADR_SENS_04 = 0x4e34;
        public const UInt16 MOD_ADR_REF__05 = 0x4e38;
        public const UInt16 MOD_ADR_SENS_05 = 0x4e3a;

        // Engineering Display
        public const UInt16 MOD_ADR_TEMP_RAW = 0xF230;
        public const UInt16 MOD_ADR_HEATPWR = 0xF232;
        public const UInt16 MOD_ADR_CTROUT = 0xF234;
        public const UInt16 MOD_ADR_IHEAT = 0xF236;
        public const UInt16 MOD_ADR_PCB = 0xF238;
        public const UInt16 MOD_ADR_THEAT = 0xF23C;
        public const UInt16 MOD_ADR_NVELOCITY = 0xF23E;
        public const UInt16 MOD_ADR_NFlow = 0xF240;


        public const UInt16 MOD_ADR_Display = 0xF242;
        public const UInt16 MOD_ADR_Touch = 0xF244;
        public const UInt16 MOD_ADR_KEYPAD = 0xF246;

        public const UInt16 MOD_ADR_DIRECTION = 0xF24E;
        public const UInt16 MOD_ADR_DIRECTIONVALUE = 0xF250;
        public const UInt16 MOD_ADR_MAXLIFETIMETEMP = 0xF252;

        public const UInt16 MOD_ADR_PRESS_ABSOLUT = 0xF260;
        public const UInt16 MOD_ADR_PRESS_RELATIVE = 0xF262;
        /// <summary>
        /// KFACTOR is listed with the engineering values although its address lies in the 0xEC
        /// range.
        /// </summary>
        public const UInt16 MOD_ADR_KFACTOR = 0xEC7C;

        // Modbus-Settings
        public const UInt16 MOD_ADR_MODBUS_SETTING = 0x07D0;

        // Grundeinstellungen
        public const UInt16 MOD_ADR_ROTATELCD = 0x07D6;
        /// <summary>
        /// Only one address after ROTATELCD, unlike the two-step spacing around it; a two-register
        /// read at ROTATELCD would cover this address too.
        /// </summary>
        public const UInt16 MOD_ADR_BackLight_SET = 0x07D7;

        public const UInt16 MOD_ADR_LANGUAGE = 0x07D8;

        public const UInt16 MOD_ADR_LOCATION = 0x07E4;

        // Messkurvenauswahl
        public const UInt16 MOD_ADR_GASINDEX = 0x07EC;
        public const UInt16 MOD_ADR_GASSUBTYPE = 0x07EE;

        // Einheiten
        public const UInt16 MOD_ADR_UnitLength = 0x07F0;
        public const UInt16 MOD_ADR_UnitFlow = 0x07F2;
        public const UInt16 MOD_ADR_UnitVelocity = 0x07F4;
        public const UInt16 MOD_ADR_UnitConsump = 0x07F6;
        public const UInt16 MOD_ADR_UnitTemp = 0x07F8;
        public const UInt16 MOD_ADR_UnitPres = 0x07FA;

        // Rohrdurchm./Referenzbedingungen
        public const UInt16 MOD_ADR_Diameter = 0x07FC;
        public const UInt16 MOD_ADR_RefTemp = 0x07FE;
        public const UInt16 MOD_ADR_RefPres = 0x0800;
        public const UInt16 MOD_ADR_SYSPRES = 0x0802;  // = *10
        public const UInt16 MOD_ADR_ZerPnt = 0x0804;	  // = *10
        public const UInt16 MOD_ADR_ZEROPNTSET = 0x0806;	// = *10		// nur für Tests / ansonsten MOD_ADR_ZerPnt
        public const UInt16 MOD_ADR_LP_RC = 0x0808;	// linearisierung mit 2 Stützstellen

        //Datalogger
        public const UInt16 MOD_ADR_AVTime = 0x080A;

        public const UInt16 MOD_ADR_Flammable = 0x080C;
        public const UInt16 MOD_ADR_NextCalDate = 0x080E;
        public const UInt16 MOD_ADR_NextCalRunCnt = 0x0810;
        public const UInt16 MOD_ADR_FilterType = 0x0812;
        public const UInt16 MOD_ADR_PressTypeRelAbs = 0x0814;

        /// <summary>
        /// These five names fill 0x0816 to 0x081E at the usual step of two, up to RelaisSetting.
        /// </summary>
        public const UInt16 MOD_ADR_Unused5 = 0x0816;
        public const UInt16 MOD_ADR_Unused6 = 0x0818;
        public const UInt16 MOD_ADR_Unused7 = 0x081A;
        public const UInt16 MOD_ADR_Unused8 = 0x081C;
        public const UInt16 MOD_ADR_Unused9 = 0x081E;


        /// <summary>
        /// The addresses 0x0840 to 0x084E below lie between RelaisSetting and AnalogValInd0, so a
        /// relay block starting at 0x0820 has 32 addresses before it reaches FACTORYDEFAULT.
        /// </summary>
        public const UInt16 MOD_ADR_RelaisSetting = 0x0820;
        public const UInt16 MOD_ADR_AnalogValInd0 = 0x0898;

        // nur zum Lesen der Namen, hier nach den Einstellungen um nur einmal zu lesen
        public const UInt16 MOD_ADR_GASNAMES = 0x09c4;

        // andere Einstellungen
        public const UInt16 MOD_ADR_FACTORYDEFAULT = 0x0840;
        public const UInt16 MOD_ADR_CONSUMPTIONSet = 0x0842;

        public const UInt16 MOD_ADR_RESET_MIN_MAX = 0x0844;
        public const UInt16 MOD_ADR_RESET_AV = 0x0846;
        public const UInt16 MOD_ADR_TEMPOFFSET = 0x0848;

        public const UInt16 MOD_ADR_REMOTE_CONNECTION_MODE = 0x084a;
        public const UInt16 MOD_ADR_PRESSUREOFFSET_USER = 0x084c;
        public const UInt16 MOD_ADR_CONSUMPTIONSetL = 0x084e;

        // Ethernet
        public const UInt16 MOD_ADR_ETH_DHCP = 0X0C80;
        public const UInt16 MOD_ADR_ETH_Mac_0 = 0x0C82;
        public const UInt16 MOD_ADR_ETH_Mac_1 = 0x0C84;
        /// <summary>
        /// The MAC write addresses step by four (0xEA94, 0xEA98) while the read ones step by two.
        /// </summary>
        public const UInt16 MOD_ADR_ETH_Mac_0_wr = 0xEA94;
        public const UInt16 MOD_ADR_ETH_Mac_1_wr = 0xEA98;
        public const UInt16 MOD_ADR_ETH_IP = 0x0C86;
        public const UInt16 MOD_ADR_ETH_Mask = 0x0C88;
        public const UInt16 MOD_ADR_ETH_Gateway = 0x0C8A;
        public const UInt16 MOD_ADR_ETH_Dns = 0x0C8C;
        /// <summary>
        /// HostName is followed by an eight-address gap before MBTCPUI at 0x0C96.
        /// </summary>
        public const UInt16 MOD_ADR_ETH_HostName = 0x0C8E;
        public const UInt16 MOD_ADR_ETH_MBTCPUI = 0x0C96;
        public const UInt16 MOD_ADR_ETH_MBTCPPort = 0x0C98;
        public const UInt16 MOD_ADR_ETH_MBTCORDER = 0x0C9A;

        // Profibus Restart % neue Adresse wirksam machen
        public const UInt16 MOD_ADR_PROFI_DAT = 0x0D48;
        public const UInt16 MOD_ADR_PROFI_VAL = 0x0D4A;

        public const UInt16 MOD_ADR_ERASEExtFLASH = 0x0DAA;
        public const UInt16 MOD_ADR_WriteExtFLASH = 0x0DAC;

        // Schnittstelle MBUS
        public const UInt16 MOD_ADR_MBUS_DAT = 0x0BB8;
        public const UInt16 MOD_ADR_MBUS_VAL = 0x0BC4;
        public const UInt16 MOD_ADR_MBUS_ADDR = 0x0BB8;
        public const UInt16 MOD_ADR_MBUS_ID1 = 0x0BBA;
        public const UInt16 MOD_ADR_MBUS_MEDIUM = 0x0BBC;
        public const UInt16 MOD_ADR_MBUS_BR = 0x0BBE;
        public const UInt16 MOD_ADR_MBUS_MFC = 0x0BC0;
        public const UInt16 MOD_ADR_MBUS_N_VALUES = 0x0BC4;
        /// <summary>
        /// VALUES starts directly after N_VALUES, two addresses on.
        /// </summary>
        public const UInt16 MOD_ADR_MBUS_VALUES = 0x0BC6;

        // Druckdaten
        public const UInt16 MOD_ADR_MEDIUM_PRES_SERIAL = 0x1388;

        public const UInt16 MOD_ADR_MEDIUM_PRES_MIN = 0x138A;
        public const UInt16 MOD_ADR_MEDIUM_PRES_MAX = 0x138C;
        public const UInt16 MOD_ADR_MEDIUM_PRES_TYP = 0x138E;
        /// <summary>
        /// These write-range addresses differ from the read addresses 0x002A and 0x002E listed
        /// under general information.
        /// </summary>
        public const UInt16 MOD_ADR_EXTSENSSERIAL = 0xEAB8;
        public const UInt16 MOD_ADR_EXTSENSHWV = 0xEABC;

        // Anzahl Tage seit Inbetriebnahme
        public const UInt16 MOD_ADR_RUNTIME = 0xEA7C;

        // Temperaturkorrekturwert
        public const UInt16 MOD_ADR_CALAMBIENT = 0xEC54;

        // zu diagnosezwecken
        public const UInt16 MOD_ADR_CALHEATER = 0xEC58;
        /// <summary>
        /// The entries here are not in address order: CTRSETTINGS (0xEC60) comes before
        /// GASLOCKSTATE (0xEC5C); sorted, the group runs 0xEC54 to 0xEC6C in steps of four.
        /// </summary>
        public const UInt16 MOD_ADR_CTRSETTINGS = 0xEC60;     // VA520 und VA540 nur

        public const UInt16 MOD_ADR_GASLOCKSTATE = 0xEC5C;    // VA520 und VA540 nur

        public const UInt16 MOD_ADR_DIALOCK = 0xEC64;     // VA520 und VA540 nur

        public const UInt16 MOD_ADR_CNTLOCK = 0xEC68;     // VA520 und VA540 nur

        public const UInt16 MOD_ADR_REFLOCK = 0xEC6C;     // VA520 und VA540 nur

        // PT100 nur für VA500MR
        public const UInt16 MOD_ADR_RAMBPT = 0xEC74;
        public const UInt16 MOD_ADR_RHEATPT = 0xEC78;




        // SW MOD Bus Setup (Setting)
        //SW MOD Bus Fernbediendung      

        public const UInt16 MOD_ADR_CALCON = 0xEE48;

        /// <summary>
        /// Same value as MOD_ADR_GETSTDCALPNT below, so both names reach 0xEE5E.
        /// </summary>
        public const UInt16 MOD_ADR_SETCALPNT = 0xEE5E;
        public const UInt16 MOD_ADR_SETGASNAME = 0xEE62;

        public const UInt16 MOD_ADR_GAS_RS = 0xEE64;
        public const UInt16 MOD_ADR_GAS_ROH = 0xEE66;
        public const UInt16 MOD_ADR_GAS_NUSSELT = 0xEE68;
        public const UInt16 MOD_ADR_GAS_FAKTOR = 0xEE6A;
        public const UInt16 MOD_ADR_GAS_OFFSET = 0xEE6C;
        public const UInt16 MOD_ADR_GAS_HeatRate = 0xEE6E;
        public const UInt16 MOD_ADR_GAS_FCA = 0xEE70;
        public const UInt16 MOD_ADR_MediumType = 0xEE72;  // für VA540Ex



        /// <summary>
        /// The three 4-20 addresses are consecutive at steps of two, from 0xEE7A to 0xEE7E.
        /// </summary>
        public const UInt16 MOD_ADR_SET4_20_I = 0xEE7A;
        public const UInt16 MOD_ADR_SET4_20_PWM = 0xEE7C;
        public const UInt16 MOD_ADR_SET4_20CalVal = 0xEE7E;
        public const UInt16 MOD_ADR_TOGGLERELAIS = 0xEE86;

        public const UInt16 MOD_ADR_KEYPADSET = 0xEE88;

        public const UInt16 MOD_ADR_ERASE_FLASH = 0xEE8A;
        public const UInt16 MOD_ADR_Write_FLASH = 0xEE8C;

        /// <summary>
        /// A different address from MOD_ADR_GASLOCKSTATE (0xEC5C) despite the similar name.
        /// </summary>
        public const UInt16 MOD_ADR_GASLOCKSTATES = 0xEE90;

        public const UInt16 MOD_ADR_PWRZP = 0xEE92;
        public const UInt16 MOD_ADR_PRESSUREOFFSET = 0xEE94;
        public const UInt16 MOD_ADR_DIRECTION_LR = 0xEE96;
        public const UInt16 MOD_ADR_CAL_DIRECTION = 0xEE98;

        /// <summary>
        /// Three consecutive addresses from 0xEE9A to 0xEE9E in steps of two.
        /// </summary>
        public const UInt16 MOD_ADR_VD5xxCaptureRawON = 0xEE9A;
        public const UInt16 MOD_ADR_VD5xxSampleCnt = 0xEE9C;
        public const UInt16 MOD_ADR_VD5xxGetRawData = 0xEE9E;

        // Meister-Sensor-Funktion Gerät (Archiv)
        public const UInt16 MOD_ADR_GETSTDCALPNT = 0xEE5E;
        public const UInt16 MOD_ADR_GETEXTCALPNT = 0xEE60;

        // Debug-Funktion Caprad
        public const UInt16 MOD_ADR_DEBUG = 0xFA04;



        /// <summary>
        /// The factory addresses run from 0xFBBC to 0xFBDC in steps of four, except the gap of
        /// twelve before STARTCAL (0xFBC8).
        /// </summary>
        public const UInt16 MOD_ADR_FACTORYMODE = 0xFBBC;
        public const UInt16 MOD_ADR_STARTCAL = 0xFBC8;
        public const UInt16 MOD_ADR_COPYCURVE = 0xFBCC;
        public const UInt16 MOD_ADR_DELETECURVE = 0xFBD0;
        public const UInt16 MOD_ADR_SAVEDEFSET = 0xFBD4;
        public const UInt16 MOD_ADR_DIAMETER_INTERNAL = 0xFBD8;
        public const UInt16 MOD_ADR_CLEAR_EEPROM = 0xFBDC;

        // SW MOD Bus Signatur
        public const UInt16 MOD_ADR_CODESIGNATURE         = 0xFDE8; // = 65000

        // nicht benutze aber dokumentierte Adressen
        public const UInt16 MOD_ADR_PASSWORD	= 0xEA9C;
        public const UInt16 MOD_ADR_SetSWOptions               = 0xEAA0;
        public const UInt16 MOD_ADR_ActivateSWOption           = 0xEAA4;
        /// <summary>
        /// 0xFBE0 continues the step of four after CLEAR_EEPROM (0xFBDC).
        /// </summary>
        public const UInt16 MOD_ADR_CONDITIONINGTIME = 0xFBE0;
    }
}
