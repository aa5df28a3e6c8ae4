/*
 * Tests the XPO-backed storage: SyletixBLL's adds return stored equal objects instead of
 * duplicates, ServiceBll stores decoded archive records and refuses repeats, and PqWeek rates
 * stored main records week by week. Each storage test connects a database of its own through
 * DataLayerHelper and builds its configuration set with Configs. Records are assembled byte by
 * byte with Rec and MainRecord, then wrapped and decoded by Decode before they are stored.
 * SequenceStatistics is checked on its own with a five-value series.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;
using Syletix.Business;
using Syletix.Model;
using Xunit;

namespace Quadetor.Tests
{
    // XpoDefault is static: tests that reconnect it share this collection so they do not run in parallel
    [Collection("XpoDefault")]
    public class PersistenceTests
    {
        /// <summary>
        /// Monday at noon; the week tests count their days from here.
        /// </summary>
        private static readonly DateTime Monday = new DateTime(2020, 3, 2, 12, 0, 0);

        [Fact]
        public void AddsReturnTheStoredObjectForAnEqualOneAndANewOneOtherwise()
        {
            // An add returns the stored object when an equal one exists: the same name for
            // objects, the same identify bytes for identifies, and the same name under the same
            // identify for measurement names.
            Session s = Connect("Adds");
            SyletixBLL bll = new SyletixBLL();
            SmpObjectDB obj = bll.AddObject(new SmpObjectDB("Substation", s));
            Assert.Same(obj, bll.AddObject(new SmpObjectDB("Substation", s)));
            Assert.NotEqual(obj.Id, bll.AddObject(new SmpObjectDB("Other", s)).Id);

            SmpIdentifyDB ident = bll.AddIdentify(new SmpIdentifyDB(new ByteArray(Identify(9)), s, obj));
            Assert.Same(ident, bll.AddIdentify(new SmpIdentifyDB(new ByteArray(Identify(9)), s, obj)));
            // Identify(10) differs from Identify(9) only in its second byte, which is enough to
            // create a new identify.
            SmpIdentifyDB ident2 = bll.AddIdentify(new SmpIdentifyDB(new ByteArray(Identify(10)), s, obj));
            Assert.NotSame(ident, ident2);

            SmpMeasNameDB meas = bll.AddMeasName(new SmpMeasNameDB("March", s, ident));
            Assert.Same(meas, bll.AddMeasName(new SmpMeasNameDB("March", s, ident)));
            Assert.NotSame(meas, bll.AddMeasName(new SmpMeasNameDB("March", s, ident2)));

            // The two sets differ only in NomU. The new set reuses the stored arc and output
            // configs but gets its own install config.
            SmpConfigsDB cfgs = Configs(s, bll, 230);
            Assert.Same(cfgs, Configs(s, bll, 230));
            SmpConfigsDB other = Configs(s, bll, 400);
            Assert.NotSame(cfgs, other);
            Assert.Same(cfgs.arcConfig, other.arcConfig);
            Assert.Same(cfgs.outputConfig, other.outputConfig);
            Assert.NotSame(cfgs.installConfig, other.installConfig);
        }

        [Fact]
        public void DecodedArchiveRecordsOfEachTypeAreStoredAndFoundAgain()
        {
            Session s = Connect("Archives");
            SyletixBLL bll = new SyletixBLL();
            ServiceBll service = new ServiceBll();
            SmpConfigsDB cfgs = Configs(s, bll, 230);
            SmpMeasNameDB meas = Meas(s, bll);
            // Every record starts at offset 1 with this millisecond time, big-endian.
            ulong ms = QUADETORTime.timeToMiliseconds(Monday);
            Dictionary<byte, byte[]> records = new Dictionary<byte, byte[]>();
            // The keys are archive types, and each record has its type's length. Records 1 and 2
            // are both profiles, and their 9200 and 9240 decode to 230 V and 231 V.
            records[0] = MainRecord(Monday, 230, 2);
            records[1] = Rec(101, r => { r.append_u64_BE(ms); r.append_u16_BE(9200); });
            records[2] = Rec(101, r => { r.append_u64_BE(ms + 1000); r.append_u16_BE(9240); });
            // A log record with event type 7, a start time, an end time 5000 ms later, and 33 as
            // the additional value; it reads back below as an endTime of Monday plus 5 s.
            records[3] = Rec(29, r => { r.append_u16_BE(7); r.append_u64_BE(ms); r.append_u64_BE(ms + 5000); r.append_u64_BE(33); });
            // counter skips the bytes in between to offset 39, so the 32-bit value lands where
            // HarmU4 is read from.
            records[4] = Rec(45, r => { r.append_u64_BE(ms); r.counter = 39; r.append_u32_BE(0x01020304); });
            records[5] = Rec(29, r => { r.append_u8(1); r.append_u64_BE(ms); r.append_u64_BE(ms + 200); r.append_u8(2); r.append_u64_BE(0x0A0B0C0D); });
            records[6] = Rec(107, r => { r.append_u64_BE(ms); r.counter = 101; r.append_u32_BE(77); });
            records[7] = Rec(15, r => { r.append_u64_BE(ms); r.append_float_be(1500f); });
            // A wave record with the event time, a second time, wave index 3, then one byte at
            // offset 529. Wave data begins at offset 18 (1 + 8 + 8 + 1), so 529 - 18 = 511 reads
            // back as Data[511].
            records[8] = Rec(532, r => { r.append_u64_BE(ms); r.append_u64_BE(ms - 100); r.append_u8(3); r.counter = 529; r.append_u8(0x5A); });
            foreach (KeyValuePair<byte, byte[]> record in records)
            {
                SmpArchiveBase decoded = Decode(record.Key, record.Value, cfgs.arcConfig);
                Assert.True(service.storeArchiveToDB(meas, cfgs, decoded));
                // the same record again has an existing key and is refused
                Assert.False(service.storeArchiveToDB(meas, cfgs, decoded), "type " + record.Key);
            }

            SmpArchiveMainDB main = Single<SmpArchiveMainDB>(s);
            Assert.Equal(Monday, main.key.Time);
            Assert.Same(meas, main.key.measName);
            // The main record's values come back scaled: 9200 is 230 V, 16000 is 400 V, 300 is 3
            // %, 80 is 0.8, and the in-band count 10 becomes f_always.
            Assert.Equal(230f, main.avg_uLN1c);
            Assert.Equal(400f, main.avg_uLL3c);
            Assert.Equal(3f, main.avg_uTHD2c);
            // HarmU is indexed by phase and then order, so [2][1] is order 1 of the third phase,
            // written as ULN.
            Assert.Equal(230f, main.HarmU[2][1]);
            Assert.Equal(0.8f, main.Flicker_Unbalancedb.flikr_Plt3c);
            Assert.Equal(10, main.fdb.f_always);
            XPCollection<SmpArchiveSMProfileRecDB> profiles = new XPCollection<SmpArchiveSMProfileRecDB>(s);
            Assert.Equal(2, profiles.Count);
            Assert.True(profiles[0].SxMProfile);
            Assert.False(profiles[1].SxMProfile);
            Assert.Equal(231f, profiles[1].ULN1c);
            SmpArchiveLogDB log = Single<SmpArchiveLogDB>(s);
            Assert.Equal(Monday.AddSeconds(5), log.key.endTime);
            Assert.Equal(7, log.key.EventTypeId.Num);
            Assert.Equal(33UL, log.Additional);
            Assert.Equal(0x01020304U, Single<SmpArchivePQMainDB>(s).HarmU4);
            SmpArchivePQEventDB pqEvent = Single<SmpArchivePQEventDB>(s);
            Assert.Equal(2, pqEvent.key.phase);
            Assert.Equal(0x0A0B0C0DUL, pqEvent.extreme);
            Assert.Equal(77U, Single<SmpArchiveElmerDB>(s).CT2);
            Assert.Equal(1500f, Single<SmpArchivePmaxDB>(s).PmaxMonth);
            SmpArchivePqEventWaveDB wave = Single<SmpArchivePqEventWaveDB>(s);
            Assert.Equal(3, wave.key.WaveIndex);
            Assert.Equal(0x5A, wave.Data[511]);
            Assert.Equal(Monday, wave.key.TimeOfEvent);
        }

        [Fact]
        public void PqWeekRatesWeeksOfMainArchiveRecords()
        {
            // Fourteen daily records from Monday fill two full weeks. Day 9, in the second week,
            // has its 5th harmonic at 8 % instead of 2 %: 9200 * 8 / 100 = 736 instead of 184.
            Session s = Connect("PqWeek");
            SyletixBLL bll = new SyletixBLL();
            ServiceBll service = new ServiceBll();
            SmpConfigsDB cfgs = Configs(s, bll, 230);
            SmpMeasNameDB meas = Meas(s, bll);
            // week 10 within every limit, week 11 with one day's 5th harmonic above its 6 % limit,
            // week 12 missing, one record in week 13
            for (int day = 0; day < 14; day++)
                Assert.True(service.storeArchiveToDB(meas, cfgs, Decode(0, MainRecord(Monday.AddDays(day), 230, day == 9 ? 8 : 2), cfgs.arcConfig)));
            Assert.True(service.storeArchiveToDB(meas, cfgs, Decode(0, MainRecord(Monday.AddDays(21), 230, 2), cfgs.arcConfig)));

            PqStatistics stat = PqWeek.PqWeekCalculateStatistics(new XPCollection<SmpArchiveMainDB>(s), true);
            // WeekStatus holds only the three weeks that have records. PQStatus also lists the
            // empty week as No_Data, which gives four entries.
            Assert.Equal(3, stat.WeekStatus.Count);
            Assert.Equal(EPQStatusTydne.OK, stat.WeekStatus[0].Status);
            Assert.Equal(7, stat.WeekStatus[0].PocetMereni);
            // Harm[1] is the share of records within the 5th-harmonic limit: 7 of 7 gives 100, and
            // 6 of 7 in the second week gives about 85.714.
            Assert.Equal(100f, stat.WeekStatus[0].Harm[1]);
            Assert.Equal(EPQStatusTydne.Fail, stat.WeekStatus[1].Status);
            Assert.Equal(100f * 6 / 7, stat.WeekStatus[1].Harm[1], 3);
            // U_vzdy[1] stays at 100 in the failing week, so the harmonic alone fails that week.
            Assert.Equal(100f, stat.WeekStatus[1].U_vzdy[1]);
            Assert.Equal(new[] { EPQStatusTydne.OK, EPQStatusTydne.Fail, EPQStatusTydne.No_Data, EPQStatusTydne.OK },
                stat.PQStatus.ConvertAll(p => p.Status).ToArray());
            // The gap entry runs from Monday plus 13 days, the last record before it, to Monday
            // plus 21 days, the next record.
            Assert.Equal(Monday.AddDays(13), stat.PQStatus[2].StartTime);
            Assert.Equal(Monday.AddDays(21), stat.PQStatus[2].EndTime);

            // a voltage below the wide band fails the week
            s = Connect("PqWeekLowU");
            cfgs = Configs(s, bll, 230);
            meas = Meas(s, bll);
            for (int day = 0; day < 7; day++)
                service.storeArchiveToDB(meas, cfgs, Decode(0, MainRecord(Monday.AddDays(day), day == 3 ? 180 : 230, 2), cfgs.arcConfig));
            TWeekStatus week = PqWeek.PqWeekCalculateStatistics(new XPCollection<SmpArchiveMainDB>(s), true).WeekStatus[0];
            Assert.Equal(EPQStatusTydne.Fail, week.Status);
            Assert.Equal(100f * 6 / 7, week.U_vzdy[0], 3);
            Assert.Equal(100f, week.Harm[0]);

            // a week whose records counted no frequency interval lacks data; its configuration is fine
            s = Connect("PqWeekNoFrequency");
            cfgs = Configs(s, bll, 230);
            meas = Meas(s, bll);
            for (int day = 0; day < 7; day++)
                service.storeArchiveToDB(meas, cfgs, Decode(0, MainRecord(Monday.AddDays(day), 230, 2, 0), cfgs.arcConfig));
            Assert.Equal(EPQStatusTydne.No_Data, PqWeek.PqWeekCalculateStatistics(new XPCollection<SmpArchiveMainDB>(s), true).WeekStatus[0].Status);
        }

        [Fact]
        public void LoadedMainRecordSavedAfterASettingsChangeTakesTheNewHarmonicLayout()
        {
            Session s = Connect("HarmLayout");
            SmpConfigsDB cfgs = Configs(s, new SyletixBLL(), 230);
            // a record as XPO loads it, its harmonics in the layout of Configs: order 1 of U1 is 230 V
            SmpArchiveMainDB record = new SmpArchiveMainDB(s);
            record.conf = cfgs;
            byte[] harm = new byte[cfgs.arcConfig.getHarmLength()];
            // 230 V is stored as 230 * 40 = 9200, big-endian: bytes 35 and 240 at offsets 2 and 3,
            // the second two-byte slot, which is order 1 of U1.
            harm[2] = (230 * 40) >> 8;
            harm[3] = (230 * 40) & 0xFF;
            record.HarmBA = harm;
            // the settings change to orders 0-10, then the record is edited and saved
            cfgs.arcConfig.harm_degree = 0x80 | 10;
            SmpArchiveDBKey key = new SmpArchiveDBKey();
            key.Time = Monday;
            record.key = key;
            // Save must rebuild HarmBA in the new layout: its length follows getHarmLength for
            // orders 0-10, and order 1 of U1 still reads 230.
            record.Save();
            Assert.Equal(cfgs.arcConfig.getHarmLength(), record.HarmBA.Length);
            Assert.Equal(230f, record.HarmU[0][1]);
        }

        [Fact]
        public void SequenceStatisticsOfASmallSeries()
        {
            // Sorted, the series is 1 to 5, so median and mean are 3. The squared deviations 4 + 1
            // + 0 + 1 + 4 = 10, divided by five values, give a variance of 2 (the population form)
            // and a standard deviation of √2.
            SequenceStatistics st = new SequenceStatistics(new double[] { 5, 1, 4, 2, 3 });
            Assert.Equal(3, st.Median);
            Assert.Equal(3, st.Mean);
            Assert.Equal(2, st.Variance);
            Assert.Equal(Math.Sqrt(2), st.Standard_deviation, 12);
            Assert.Equal(1, st.Minimum);
            Assert.Equal(5, st.Maximum);
            // The 50 % band runs from 2 to 4, the values on either side of the median.
            Assert.Equal(2, st.Percentil_50_Min);
            Assert.Equal(4, st.Percentil_50_Max);
        }

        private static Session Connect(string database)
        {
            // Reconnects the static data layer to the database named here and returns its session;
            // each test passes a name of its own.
            DataLayerHelper.ReinitializeDataLayer("(local)", database);
            Assert.True(DataLayerHelper.IsInitialized);
            return DataLayerHelper.DALSession;
        }

        private static byte[] Identify(byte deviceNo)
        {
            // Only the second byte varies, set by deviceNo.
            return new byte[] { 0, deviceNo, 0, 0x2C, 0, 1, 1, 2, 0, 3, 0, 4, 7, 0 };
        }

        /// <summary>
        /// Builds the object, identify and measurement-name chain through the adds, so repeated
        /// calls against one database return the same measurement name.
        /// </summary>
        private static SmpMeasNameDB Meas(Session s, SyletixBLL bll)
        {
            SmpObjectDB obj = bll.AddObject(new SmpObjectDB("Substation", s));
            SmpIdentifyDB ident = bll.AddIdentify(new SmpIdentifyDB(new ByteArray(Identify(9)), s, obj));
            return bll.AddMeasName(new SmpMeasNameDB("March", s, ident));
        }

        /// <summary>Configs as the service stores them; the archive holds avg ULN, ULL and THD of phases
        /// 1-3, frequency, harmonics 0-24 of U1-U3, Plt and unbalance.</summary>
        private static SmpConfigsDB Configs(Session s, SyletixBLL bll, float nomU)
        {
            // Each part starts as an all-zero buffer of its structure's length, and only the
            // fields the tests use are set.
            SmpArcConfigDB arc = new SmpArcConfigDB(new ByteArray(new byte[SmpArcConfig.GetLength()]), s);
            arc.RecInterval = 600;
            arc.uLN = arc.uLL = arc.uTHD = 0x07;
            arc.FreqAnal = 0x01;
            arc.harm = 0x07;
            // The low bits, 24, give harmonic orders 0-24, which is 25 values per phase; that is
            // why MainRecord writes 3 × 25 harmonic values.
            arc.harm_degree = 0x80 | 24;
            arc.flicker = 0x70;
            arc.unbalance = 0x01;
            SmpConfigDB config = new SmpConfigDB(new ByteArray(new byte[SmpConfig.GetLength()]), s);
            config.FlickerTshort = 10;
            config.FlickerTlong = 12;
            SmpInstallConfigDB install = new SmpInstallConfigDB(new ByteArray(new byte[SmpInstallConfig.GetLength()]), s);
            install.MTNc = install.MTNNc = 1;
            install.MTPc = install.MTPNc = 1;
            install.NomU = nomU;
            SmpPQSettingsDB pq = new SmpPQSettingsDB(new ByteArray(new byte[SmpPqSettings.GetLength()]), s);
            pq.U_allLowBand = 8500;
            pq.U_allHighBand = 11000;
            pq.U_mostLowBand = 9000;
            pq.U_mostHighBand = 11000;
            pq.UNB_U_allLimit = pq.UNB_U_mostLimit = 200;
            pq.THDU_Limit = 800;
            // This 600 is the 6 % limit for the 5th harmonic that the week test exceeds.
            pq.harm_Limit[5] = 600;
            pq.Plt_mostLimit = 10000;
            // AddConfigs returns the stored set for equal parts, which is why two Configs calls
            // with 230 yield the same object.
            return bll.AddConfigs(arc, config, install,
                new SmpOutputConfigDB(new ByteArray(new byte[SmpOutputConfig.GetLength()]), s), pq,
                new SmpElectricityMeterConfigDB(new ByteArray(new byte[SmpElectricityMeterConfig.GetLength()]), s));
        }

        /// <summary>A main archive record for Configs' archive config: ULN uLN V on phases 1-3, ULL 400 V,
        /// THD 3 %, fInBand of fInBand frequency intervals in band, harmonic 1 = ULN and 5 = harm5 % of it, Plt 0.8,
        /// symmetric fundamentals.</summary>
        private static byte[] MainRecord(DateTime time, int uLN, int harm5, byte fInBand = 10)
        {
            // The record is 229 bytes long. counter jumps to fixed offsets 15, 39 and 213, and the
            // bytes skipped stay zero. At 230 V with harm5 2, the 5th order holds 9200 * 2 / 100 =
            // 184.
            return Rec(229, r =>
            {
                r.append_u64_BE(QUADETORTime.timeToMiliseconds(time));
                r.counter = 15;
                for (int i = 0; i < 3; i++)
                    r.append_u16_BE((ushort)(uLN * 40));
                for (int i = 0; i < 3; i++)
                    r.append_u16_BE(400 * 40);
                for (int i = 0; i < 3; i++)
                    r.append_u16_BE(300);
                r.append_u16_BE(5000);
                r.append_u8(fInBand);
                r.append_u8(fInBand);
                r.counter = 39;
                for (int phase = 0; phase < 3; phase++)
                    for (int order = 0; order < 25; order++)
                        r.append_u16_BE((ushort)(order == 1 ? uLN * 40 : order == 5 ? uLN * 40 * harm5 / 100 : 0));
                for (int i = 0; i < 3; i++)
                    r.append_u16_BE(80);
                for (int i = 0; i < 3; i++)
                    r.append_u16_BE((ushort)(uLN * 40));
                r.counter = 213;
                r.append_u16_BE(unchecked((ushort)-8579));
                r.append_u16_BE(8579);
            });
        }

        /// <summary>A record: zero byte, fields from offset 1, CRC.</summary>
        private static byte[] Rec(int length, Action<ByteArray> fill)
        {
            ByteArray r = new ByteArray((ushort)length);
            r.counter = 1;
            fill(r);
            // genCrc runs only after fill has written every field.
            r.genCrc();
            return r.bytes;
        }

        /// <summary>Decodes a record as the service does: an archive reply (base status, records) through
        /// ArchiveListFactory.</summary>
        private static SmpArchiveBase Decode(byte archiveType, byte[] record, SmpArcConfig arcConfig)
        {
            // The archive type goes into byte 0 of a 15-byte block, the record follows from offset
            // 15, and ProtocolTests.Frame wraps the whole body as one frame.
            byte[] body = new byte[15 + record.Length];
            body[0] = archiveType;
            record.CopyTo(body, 15);
            List<SmpArchiveBase> decoded = SmpArchiveBase.ArchiveListFactory(
                new List<MessageQuadetorLong> { ProtocolTests.Frame(1, 0x16, body) }, new DownloadProgressSummary(1), 0, arcConfig);
            // Exactly one decoded record is expected from each frame.
            return Assert.Single(decoded);
        }

        private static T Single<T>(Session s)
        {
            // Loads every stored object of T in the session; the test requires exactly one.
            XPCollection<T> found = new XPCollection<T>(s);
            Assert.Equal(1, found.Count);
            return found[0];
        }
    }
}
