using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using VA5xxDatabase;
using Xunit;

namespace Backend.Tests
{
    public class ConnectTests : DatabaseTest
    {
        [Fact]
        public void EachConstructorFormConnects()
        {
            using (var ctx = Db.Connect())
                Assert.True(ctx.TestConnection());
            // The three-argument form passes no password, so it relies on a server account named
            // User + "_nopw" that has none.
            using (var ctx = new DatabaseController(Db.Server, Db.Name, Db.User + "_nopw"))
                Assert.Empty(va5xx.GetAllDevices(ctx));
            var settings = new DatabaseSettings { sqlServer = Db.Server, sqlDatabaseName = Db.Name, sqlUsername = Db.User, sqlPassword = Db.Password };
            using (var ctx = new DatabaseController(settings))
                Assert.Empty(tester.GetTesters(ctx));
            Assert.True(DatabaseController.TestSettings(settings));
            Assert.True(DatabaseController.TestSettings(Db.Server, Db.Name, Db.User + "_nopw"));
        }

        [Fact]
        public void ParameterlessConstructorNeedsAnEarlierConnectionString()
        {
            // Tests run in no fixed order, and an earlier test may already have set the static
            // connection string, so it is reset to null first.
            typeof(DatabaseController).GetField("connectionString", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.Throws<DatabaseInitException>(() => new DatabaseController());
            // A successful TestSettings leaves behind the connection string that the parameterless
            // constructor then uses.
            Assert.True(DatabaseController.TestSettings(Db.Server, Db.Name, Db.User, Db.Password));
            using (var ctx = new DatabaseController())
                Assert.True(ctx.TestConnection());
        }

        [Fact]
        public void MissingDatabaseOrServerIsRefused()
        {
            Assert.False(DatabaseController.TestSettings(Db.Server, "no_such_db", Db.User, Db.Password));
            // The context is made, but TestConnection finds no database.
            var missing = Assert.Throws<DatabaseInitException>(() => new DatabaseController(Db.Server, "no_such_db", Db.User, Db.Password));
            // The failure is wrapped twice: the outer DatabaseInitException holds another one as
            // its inner exception.
            Assert.IsType<DatabaseInitException>(missing.InnerException);
            // Port 1 stands for a server that does not answer.
            Assert.Throws<DatabaseInitException>(() => new DatabaseController("127.0.0.1;port=1", Db.Name, Db.User, Db.Password));
            Assert.Throws<DatabaseInitException>(() => new DatabaseController(Db.Server, Db.Name, Db.User, "wrong"));
        }

        [Fact]
        public void NewConnectionReplacesTheContext()
        {
            using (var ctx = Db.Connect())
            {
                var before = ctx.database;
                ctx.NewConnection(Db.Server, Db.Name, Db.User + "_nopw");
                Assert.NotSame(before, ctx.database);
                Assert.Empty(va5xx.GetAllDevices(ctx));
                // A failing NewConnection throws DatabaseInitException, just like the constructor.
                Assert.Throws<DatabaseInitException>(() => ctx.NewConnection(Db.Server, "no_such_db", Db.User, Db.Password));
            }
        }
    }

    public class SaveAndReloadTests : DatabaseTest
    {
        [Fact]
        public void SavedDeviceReadsBackThroughASecondController()
        {
            int number;
            using (var ctx = Db.Connect())
            {
                ctx.database.testers.Add(new tester("Ada", "Lovelace"));
                var device = Records.Device(ctx, 11111111, "01262001");
                ctx.SaveAll();
                number = device.ProductionNumber;
            }
            using (var ctx = Db.Connect())
            {
                var device = va5xx.GetDevice(number, ctx);
                Assert.Equal("HW 3", device.hw_version.VersionName);
                // The device type is stored as the name of the enum member.
                Assert.Equal(DeviceType.VA520.ToString(), device.hw_version.Type);
                // Within one context, EF gives back the tracked instance for a key, so lookups are
                // checked with Same.
                Assert.Same(device, va5xx.GetSerial("01262001", ctx));
                Assert.Null(va5xx.GetSerial("01262002", ctx));
                Assert.Equal(number, va5xx.GetAllDevices(ctx).Single().ProductionNumber);
                Assert.Equal("Lovelace", tester.GetTesters(ctx).Single().LastName);

                // Changes and removals are saved as well.
                device.Comment = "checked";
                ctx.database.testers.Remove(tester.GetTesters(ctx).Single());
                ctx.SaveAll();
            }
            using (var ctx = Db.Connect())
            {
                Assert.Equal("checked", va5xx.GetDevice(number, ctx).Comment);
                Assert.Empty(tester.GetTesters(ctx));
            }
        }

        [Fact]
        public void SaveBreakingAForeignKeyGivesDatabaseException()
        {
            using (var ctx = Db.Connect())
            {
                // The tables start empty, so versionID 99 matches no hw_version row and the insert
                // breaks the foreign key.
                ctx.database.va5xx.Add(new va5xx { versionID = 99, ProductionDate = new DateTime(2026, 1, 2) });
                Assert.Throws<DatabaseException>(() => ctx.SaveAll());
            }
        }

        [Fact]
        public void ReloadRollbackAndUpdateEntitiesRestoreStoredValues()
        {
            using (var ctx = Db.Connect())
            {
                var device = Records.Device(ctx, 11111111, "01262001");
                var person = new tester("Ada", "Lovelace");
                ctx.database.testers.Add(person);
                ctx.SaveAll();

                device.Comment = "edited";
                // Reload, Rollback and UpdateEntities each drop an unsaved edit and bring back the
                // stored value.
                ctx.Reload();
                Assert.Null(device.Comment);

                device.Comment = "edited";
                ctx.Rollback();
                Assert.Null(device.Comment);

                person.LastName = "edited";
                ctx.UpdateEntities();
                Assert.Equal("Lovelace", person.LastName);
            }
        }
    }

    public class SerialTests : DatabaseTest
    {
        /// <summary>
        /// Serials are the two-digit week, two-digit year, one type digit and a three-digit
        /// counter. The week depends on the current culture and today's date, so the expected
        /// prefix is built at run time.
        /// </summary>
        static readonly string Week = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(DateTime.Today,
            CultureInfo.CurrentCulture.DateTimeFormat.CalendarWeekRule, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek).ToString("D2");
        static readonly string Year = DateTime.Today.ToString("yy");

        /// <summary>
        /// The seeded devices all use code 11111111. Only the serial given to the new, unsaved
        /// device is returned.
        /// </summary>
        static string Next(uint code, params string[] existing)
        {
            using (var ctx = Db.Connect())
            {
                foreach (string serial in existing)
                    Records.Device(ctx, 11111111, serial);
                ctx.SaveAll();
                var device = new va5xx();
                device.SetSerialNum(ctx, code);
                return device.SerialNo;
            }
        }

        [Fact]
        public void FirstSerialOfATypeIsCounterOne()
        {
            // The type digit comes from the code signature: 44444444 gives type 2, and 12345 gives
            // type 0.
            Assert.Equal(Week + Year + "2001", Next(44444444));
            Assert.Equal(Week + Year + "0001", Next(12345));
        }

        [Fact]
        public void SerialContinuesFromTheNewestDeviceOfTheNewestWeek()
        {
            // Week 03 is the newest week; its newest device has counter 007. Other types and
            // older years do not count.
            Assert.Equal(Week + Year + "1008", Next(11111114, "01" + Year + "1050", "03" + Year + "1009", "03" + Year + "1007",
                "02" + Year + "2500", "40" + (int.Parse(Year) - 1).ToString("D2") + "1500", "00000000"));
        }

        [Fact]
        public void AfterCounter999TheFirstUnusedCounterIsTaken()
        {
            // Counter 999 cannot be followed by 1000, so the lowest unused counter is taken. 001
            // and 002 are in use, which gives 003.
            Assert.Equal(Week + Year + "3003", Next(78219975, "05" + Year + "3001", "05" + Year + "3002", "05" + Year + "3999"));
        }

        [Fact]
        public void AfterCounter998TheFirstUnusedCounterIsTaken()
        {
            // 998 is not followed by 999 either. With 001 in use, the next serial is 002.
            Assert.Equal(Week + Year + "3002", Next(78219975, Week + Year + "3001", Week + Year + "3998"));
            using (var ctx = Db.Connect())
            {
                // vd5x0 devices use type digit 9 and follow the same rule for their counters.
                ctx.database.vd5x0.Add(new vd5x0 { SerialNo = Week + Year + "9001", ProductionDate = new DateTime(2026, 1, 2) });
                ctx.database.vd5x0.Add(new vd5x0 { SerialNo = Week + Year + "9998", ProductionDate = new DateTime(2026, 1, 2) });
                ctx.SaveAll();
                var vd = new vd5x0();
                vd.SetSerialNum(ctx);
                Assert.Equal(Week + Year + "9002", vd.SerialNo);
            }
        }

        [Fact]
        public void ExistingSerialIsKeptAndVd5x0UsesTypeNine()
        {
            using (var ctx = Db.Connect())
            {
                var device = new va5xx { SerialNo = "kept" };
                // A device that already has a serial keeps it, whatever the code signature.
                device.SetSerialNum(ctx, 11111111);
                Assert.Equal("kept", device.SerialNo);

                var vd = new vd5x0 { ProductionDate = new DateTime(2026, 1, 2) };
                vd.SetSerialNum(ctx);
                Assert.Equal(Week + Year + "9001", vd.SerialNo);
                ctx.database.vd5x0.Add(vd);
                ctx.SaveAll();
                Assert.Same(vd, vd5x0.GetSerial(vd.SerialNo, ctx));
                Assert.Same(vd, vd5x0.GetDevice(vd.ProductionNumber, ctx));
                Assert.Single(vd5x0.GetAllDevices(ctx));
                var second = new vd5x0();
                second.SetSerialNum(ctx);
                Assert.Equal(Week + Year + "9002", second.SerialNo);
            }
        }

        [Fact]
        public void PartnerSerialsCountPerSignature()
        {
            using (var ctx = Db.Connect())
            {
                var first = Records.Device(ctx, 44443343, null);
                first.SetSerialNumEvrato(ctx, 44443343);
                Assert.Equal("1001", first.SerialNo_OEM);
                ctx.SaveAll();
                var second = Records.Device(ctx, 44443343, null);
                second.SetSerialNumEvrato(ctx, 44443343);
                Assert.Equal("1002", second.SerialNo_OEM);
                // Five-digit partner serials count above four-digit ones.
                Records.Device(ctx, 44443343, null).SerialNo_OEM = "9999";
                Records.Device(ctx, 44443343, null).SerialNo_OEM = "10000";
                ctx.SaveAll();
                var third = Records.Device(ctx, 44443343, null);
                third.SetSerialNumEvrato(ctx, 44443343);
                Assert.Equal("10001", third.SerialNo_OEM);

                // The old pressure signature's numbers continue under the new one.
                Records.Device(ctx, 122664428, null).SerialNo_OEM = "1005";
                ctx.SaveAll();
                var pressure = Records.Device(ctx, 51000136, null);
                pressure.SetSerialNumEvrato(ctx, 51000136);
                Assert.Equal("1006", pressure.SerialNo_OEM);

                var other = Records.Device(ctx, 11111111, null);
                other.SetSerialNumEvrato(ctx, 11111111);
                // Signatures without a partner series leave SerialNo_OEM null.
                Assert.Null(other.SerialNo_OEM);
            }
        }
    }

    public class LookupTests : DatabaseTest
    {
        [Fact]
        public void DeviceOverviewShowsVersionAndNewestCalibrationSystem()
        {
            using (var ctx = Db.Connect())
            {
                var device = Records.Whole(ctx);
                var newer = Records.Calibration(device, device.flowchecks.Single(), new DateTime(2026, 3, 1), "newer");
                ctx.SaveAll();
                var row = va5xx.GetDevices(ctx).Single();
                // CalSystem shows the calibration with the latest date, here the one added last on
                // top of Records.Whole.
                Assert.Equal(new object[] { device.ProductionNumber, "01262001", "HW 3", "newer" },
                    new object[] { row.ProductionNumber, row.SerialNo, row.VersionName, row.CalSystem });
            }
        }

        [Fact]
        public void TestersVersionsGasesAndLimitSets()
        {
            using (var ctx = Db.Connect())
            {
                var person = new tester("Ada", "Lovelace");
                var gas = new gastable { Name = "Air", Rho = 1.2f };
                var custom = new customgas1 { Name = "Mix", RS = 287.1f };
                var limits = new extremevalue { comment = "limits", AnaCalLowMin = 3.9f };
                ctx.database.testers.Add(person);
                ctx.database.gastables.Add(gas);
                ctx.database.customgas1.Add(custom);
                ctx.database.extremevalues.Add(limits);
                ctx.database.hw_version.Add(new hw_version("HW 1", new DateTime(2020, 1, 1), DeviceType.VA500));
                ctx.SaveAll();

                // The overload without a context gives back a different instance, so only the
                // values are compared.
                Assert.Equal("Ada", tester.GetTester(person.TesterId).FirstName);
                Assert.Same(person, tester.GetTester(person.TesterId, ctx));
                Assert.Null(tester.GetTester(99, ctx));
                Assert.Same(gas, gastable.GetGas(gas.GasId, ctx));
                Assert.Single(gastable.GeGases(ctx));
                Assert.Same(custom, customgas1.GetCustomGas(custom.CustomGasId, ctx));
                Assert.Single(customgas1.GetCustomGases(ctx));
                Assert.Same(limits, extremevalue.GetExtremValue(limits.ExtremeValuesID, ctx));
                Assert.Equal("limits", extremevalue.GetExtremValue(limits.ExtremeValuesID).comment);
                Assert.Single(extremevalue.GetExtremValues(ctx));

                // A version from the list goes with a new device saved through the same context.
                var version = hw_version.GetHW_Versions(ctx).Single();
                Assert.Same(version, hw_version.GetHW_Version(version.versionID, ctx));
                Assert.Equal("HW 1", hw_version.GetHW_Version(version.versionID).VersionName);
                var device = new va5xx(new DateTime(2026, 1, 2), version, 11111111);
                ctx.database.va5xx.Add(device);
                ctx.SaveAll();
                Assert.Equal(version.versionID, device.versionID);
            }
        }

        [Fact]
        public void ReferenceCertificateIsChosenByDate()
        {
            using (var ctx = Db.Connect())
            {
                var instrument = new reference { Name = "Ref", SerialNr = "R-1" };
                instrument.refcals.Add(new refcal { ZertiNr = "Z1", UsedFrom = new DateTime(2026, 1, 1), UsedUntil = new DateTime(2026, 6, 30) });
                instrument.refcals.Add(new refcal { ZertiNr = "Z2", UsedFrom = new DateTime(2026, 7, 1), UsedUntil = new DateTime(2026, 12, 31) });
                ctx.database.references.Add(instrument);
                ctx.SaveAll();

                Assert.Same(instrument, references.GetReferences(ctx).Single());
                Assert.Same(instrument, references.GetReference(ctx, instrument.RefId));
                Assert.Same(instrument, references.GetReference(ctx, "R-1"));
                Assert.Null(references.GetReference(ctx, "R-2"));
                // Both UsedFrom and UsedUntil count as inside the range. A date before the first
                // certificate gives null.
                Assert.Equal("Z1", references.GetReferenceCal(ctx, instrument.RefId, new DateTime(2026, 1, 1)).ZertiNr);
                Assert.Equal("Z1", references.GetReferenceCal(ctx, instrument.RefId, new DateTime(2026, 6, 30)).ZertiNr);
                Assert.Equal("Z2", references.GetReferenceCal(ctx, instrument.RefId, new DateTime(2026, 7, 1)).ZertiNr);
                Assert.Null(references.GetReferenceCal(ctx, instrument.RefId, new DateTime(2025, 12, 31)));
            }
        }

        [Fact]
        public void SettingsMeasuredValuesAndCertificatesOfADevice()
        {
            using (var ctx = Db.Connect())
            {
                var device = Records.Whole(ctx);
                var person = device.tests.Single().tester;
                // The highest SettingsID wins over a later date.
                ctx.database.settings.Add(new setting { va5xx = device, tester = person, Date = new DateTime(2025, 5, 1), Comment = "highest id" });
                ctx.SaveAll();

                Assert.Equal("highest id", setting.GetSettings(device.ProductionNumber).Comment);
                Assert.Null(setting.GetSettings(device.ProductionNumber + 1));
                var calibration = device.flowcalibrations.Single();
                Assert.Equal(new[] { "cal value" }, messwert.GetMesswerts(calibration.CalibrationID, ctx).Select(m => m.Bezeichung));
                Assert.Equal("Muster GmbH", precisionzerti.GetPrecisionzerti(ctx, device.ProductionNumber).Name1);
                Assert.Null(precisionzerti.GetPrecisionzerti(ctx, device.ProductionNumber + 1));
                Assert.Single(precisionzerti.GetPrecisionzertis(ctx));
            }
        }
    }

    public class WholeRecordTests : DatabaseTest
    {
        [Fact]
        public void EveryEntitySetSavesAndLoadsWithItsNavigationProperties()
        {
            int number;
            using (var ctx = Db.Connect())
            {
                var whole = Records.Whole(ctx);
                ctx.database.rpds.Add(new rpd { CalSystem = "S1", Qb = 1.5f, time = new DateTime(2026, 2, 3, 4, 5, 6) });
                ctx.database.rpd_corr.Add(new rpd_corr { CalSystem = "S1", Correction = 0.25f });
                ctx.database.venturis.Add(new venturi { Gasname = "Air", QbRef = 7.5f });
                ctx.database.venturi_corr.Add(new venturi_corr { Messstrecke = "M2", tol_abs = 0.125f });
                ctx.database.gastypes.Add(new gastype { GasName = "CO2", Dichte = 1.98f });
                ctx.SaveAll();
                number = whole.ProductionNumber;
            }
            using (var ctx = Db.Connect())
            {
                var device = va5xx.GetDevice(number, ctx);
                // The decimal MacAdr and long ThreadTyp must keep every digit through the save and
                // reload.
                Assert.Equal(73588229205m, device.MacAdr);
                Assert.Equal(123456789012L, device.ThreadTyp);

                var check = device.flowchecks.Single();
                Assert.Equal(new object[] { "Ada", 20f, "Air", (byte)2, true }, new object[] { check.tester.FirstName,
                    check.calcondition.RefTemperature, check.gastable.Name, check.PrecisionIdx, check.CheckState });
                var point = check.flowcheckpnts.Single();
                Assert.Equal(new object[] { "R-1", 10.5f, false }, new object[] { point.reference.SerialNr, point.FlowRef, point.Select });
                Assert.Equal("check value", check.messwerts.Single().Bezeichung);

                var calibration = device.flowcalibrations.Single();
                Assert.Same(check, calibration.flowcheck1);
                Assert.Same(calibration, check.flowcalibrations.Single());
                Assert.Equal(2.5f, calibration.calpnts.Single().velocity);
                Assert.Equal("cal value", calibration.messwerts.Single().Bezeichung);

                var settings = device.settings.Single();
                Assert.Equal(new object[] { "settings", (byte)192, 7, 42, 4, 1.5f, "Air", 1e10, 99L }, new object[] { settings.Comment,
                    settings.ethernet.IpByte1, settings.mbu.mbusvalues.Single().Value, settings.profidpbu.profidpbusvalues.Single().Value,
                    settings.profidpbu.Adr, settings.presscheck.Istwert, settings.gastable.Name, settings.Consumption, settings.RunTimeCounter });
                Assert.Same(settings, settings.mbu.settings.Single());

                Assert.True(device.optionboards.Single().Profibus);
                var channel = device.analogoutchannels.Single();
                Assert.Equal(new object[] { 4f, 3.9f, "Ada" }, new object[] { channel.CalValLow, channel.extremevalue.AnaCalLowMin, channel.tester.FirstName });
                Assert.False(device.tests.Single().TestState);
                Assert.Equal("Muster GmbH", device.precisionzertis.Single().Name1);
                Assert.Same(device, device.hw_version.va5xx.Single());

                Assert.Equal(new DateTime(2026, 2, 3, 4, 5, 6), ctx.database.rpds.Single().time);
                Assert.Equal(0.25f, ctx.database.rpd_corr.Single().Correction);
                Assert.Equal(7.5f, ctx.database.venturis.Single().QbRef);
                Assert.Equal(0.125f, ctx.database.venturi_corr.Single().tol_abs);
                Assert.Equal(1.98f, ctx.database.gastypes.Single().Dichte);
            }
        }
    }
}
