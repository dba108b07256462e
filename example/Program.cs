// Example: runs each job of the three libraries once on the data given on the command line.
using System;
using System.Data.Entity;
using System.Linq;
using MySql.Data.EntityFramework;
using VA500_ModbusLib;
using VA5xxDatabase;
using VA_Common.Data;

static class Program
{
    static int Main(string[] args)
    {
        // Exit codes: 2 for wrong usage, 1 for any exception caught below, 0 for success.
        if (args.Length != 7)
        {
            Console.Error.WriteLine("usage: Example <calibration.json> <hardware version> <code signature> <server> <database> <user> <password>");
            return 2;
        }
        try
        {
            var rs485 = new Rs485Setting();
            Console.WriteLine($"RS485 factory settings: ID {rs485.ID}, Baud {rs485.Baud}, Stop {rs485.Stop}, Par {rs485.Par}, Term {rs485.Term}, ByteOrder 0x{rs485.ByteOrder:X4}");

            var calibration = new CMM500SpecificData();
            calibration.ImportFromJson(args[0]);
            Console.WriteLine($"Calibration: serial {calibration.SerialNumber}, supply {calibration.ElectricSupply}");
            foreach (var c in calibration.LinePressureCoefficients)
                Console.WriteLine($"  line pressure {c.Name}: {c.C0} {c.C1}");
            foreach (var c in calibration.PressureCoefficients)
                Console.WriteLine($"  pressure {c.Name}: {c.C0} {c.C1} {c.C2} {c.C3}");
            foreach (var c in calibration.TemperatureCoefficients)
                Console.WriteLine($"  temperature {c.Name}: {c.C0} {c.C1} {c.C2} {c.C3}");
            // ToModbus takes the array by ref and fills it. Each register is printed as four hex
            // digits, starting at the MOD_ADR_SPECIFIC_DATA address.
            var registers = new UInt16[72];
            calibration.ToModbus(ref registers);
            Console.WriteLine($"Registers from 0x{VA500_ModBusDefs.MOD_ADR_SPECIFIC_DATA:X4}: {string.Join(" ", registers.Select(r => r.ToString("X4")))}");
            var readBack = new CMM500SpecificData();
            readBack.FromModbus(ref registers);
            Console.WriteLine($"Serial read back from the registers: {readBack.SerialNumber}");

            // Bad numbers end in the catch below with exit code 1. int.Parse and uint.Parse throw
            // on text that is not a number, and uint.Parse also throws on negative input.
            int hardware = int.Parse(args[1]);
            uint codeSignature = uint.Parse(args[2]);
            var pid = new SCtrSettings();
            if (VA5xxPID.GetPID(hardware, codeSignature, ref pid))
                Console.WriteLine($"Controller tuning for hardware {hardware}, code {codeSignature}: P {pid.P}, I {pid.I}, D {pid.D}, dTH {pid.dTH}");
            else
                Console.WriteLine($"No default controller tuning for hardware {hardware}, code {codeSignature}");

            // EF6 needs the configuration set before it first uses a context, so this must come
            // before DatabaseController is constructed.
            DbConfiguration.SetConfiguration(new MySqlEFConfiguration());
            using (var ctx = new DatabaseController(args[3], args[4], args[5], args[6]))
            {
                ctx.database.testers.Add(new tester("Example", "Tester"));
                // In the default unchecked context, code signatures above int.MaxValue become
                // negative numbers here.
                var device = new va5xx(DateTime.Today, new hw_version("HW " + hardware, DateTime.Today, DeviceType.UNKNOWN), (int)codeSignature);
                ctx.database.va5xx.Add(device);
                device.SetSerialNum(ctx, codeSignature);
                device.SetSerialNumEvrato(ctx, codeSignature);
                ctx.SaveAll();
                var saved = va5xx.GetSerial(device.SerialNo, ctx);
                // A device may have no partner serial, in which case SerialNo_OEM is null.
                Console.WriteLine($"Saved device {saved.ProductionNumber}: serial {saved.SerialNo}, partner serial {saved.SerialNo_OEM ?? "none"}");
                Console.WriteLine("Device overview:");
                foreach (var row in va5xx.GetDevices(ctx))
                    Console.WriteLine($"  {row.ProductionNumber} {row.SerialNo} {row.SerialNo_OEM} {row.VersionName} {row.ProductionDate:yyyy-MM-dd}");
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("Error: " + e.Message);
            return 1;
        }
    }
}
