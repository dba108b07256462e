/*
 * Builds entity graphs in a DatabaseController's context for the database tests. Device adds a
 * bare device, and Calibration hangs a calibration off an existing check. Whole combines both into
 * one device referenced from each related table. Nothing here saves the context.
 */
using System;
using VA5xxDatabase;

namespace Backend.Tests
{
    /// <summary>
    /// Production records added to a context, for the database tests.
    /// </summary>
    static class Records
    {
        public static va5xx Device(DatabaseController ctx, int code, string serial)
        {
            // The device gets a fixed production date and a VA520 hardware version, so only the
            // code and serial vary between calls.
            var device = new va5xx(new DateTime(2026, 1, 2), new hw_version("HW 3", new DateTime(2024, 1, 1), DeviceType.VA520), code) { SerialNo = serial };
            ctx.database.va5xx.Add(device);
            return device;
        }

        public static flowcalibration Calibration(va5xx device, flowcheck check, DateTime date, string calSystem)
        {
            // The calibration takes its tester from the check and is added only to
            // check.flowcalibrations, not to a context set, so it reaches the context through its
            // check.
            var calibration = new flowcalibration { va5xx = device, tester = check.tester, flowcheck1 = check, Date = date, CalSystem = calSystem };
            check.flowcalibrations.Add(calibration);
            return calibration;
        }

        /// <summary>
        /// A device with a row in every table that refers to it, one each.
        /// </summary>
        public static va5xx Whole(DatabaseController ctx)
        {
            var device = Device(ctx, 11111111, "01262001");
            // Both values exceed the 32-bit range, so they survive a round trip only if the
            // columns keep their full width.
            device.MacAdr = 73588229205m;
            device.ThreadTyp = 123456789012L;
            // The same tester and gas table objects are shared by several rows below, so one row
            // is referenced from more than one table.
            var person = new tester("Ada", "Lovelace");
            var gas = new gastable { Name = "Air" };
            var instrument = new reference { Name = "Ref", SerialNr = "R-1" };
            var check = new flowcheck { va5xx = device, tester = person, gastable = gas, calcondition = new calcondition { RefTemperature = 20f },
                PrecisionIdx = 2, CheckState = true, Date = new DateTime(2026, 1, 5) };
            check.flowcheckpnts.Add(new flowcheckpnt { reference = instrument, FlowRef = 10.5f, Select = false });
            check.messwerts.Add(new messwert { Bezeichung = "check value" });
            var calibration = Calibration(device, check, new DateTime(2026, 1, 6), "older");
            calibration.calpnts.Add(new calpnt { velocity = 2.5f });
            calibration.messwerts.Add(new messwert { Bezeichung = "cal value" });
            // The check is added after its points, values and calibration are attached, and it is
            // the only link from the context to the calibration and its points.
            ctx.database.flowchecks.Add(check);

            var bus = new mbu { Baud = 2400 };
            bus.mbusvalues.Add(new mbusvalue { Idx = 1, Value = 7 });
            var profibus = new profidpbu { Adr = 4 };
            profibus.profidpbusvalues.Add(new profidpbusvalue { Idx = 1, Value = 42 });
            // The settings row carries its ethernet, mbu, profidpbu and presscheck children
            // inline, and a Consumption of 1e10 is again beyond the 32-bit range.
            ctx.database.settings.Add(new setting { va5xx = device, tester = person, Date = new DateTime(2026, 1, 1), Comment = "settings",
                ethernet = new ethernet { IpByte1 = 192, IsDHCP = false }, mbu = bus, profidpbu = profibus,
                presscheck = new presscheck { Istwert = 1.5f }, gastable = gas, Consumption = 1e10, RunTimeCounter = 99 });
            ctx.database.optionboards.Add(new optionboard { va5xx = device, Profibus = true });
            ctx.database.analogoutchannels.Add(new analogoutchannel { va5xx = device, tester = person, CalValLow = 4f,
                extremevalue = new extremevalue { AnaCalLowMin = 3.9f } });
            // The test row holds both a true flag and a false flag.
            ctx.database.tests.Add(new test { va5xx = device, tester = person, Relay = true, Display = false });
            ctx.database.precisionzertis.Add(new precisionzerti { va5xx = device, tester = person, Name1 = "Muster GmbH" });
            return device;
        }
    }
}
