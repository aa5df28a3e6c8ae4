using System;
using System.Collections.Generic;
using Device;
using QUADETOR.Communication;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;
using Xunit;

namespace Quadetor.Tests
{
    /// <summary>
    /// The meter stand-in reached as the service reaches a meter: a TcpIpIO per exchange, the
    /// MessageQuadetorLong requests and the reply bodies decoded as ServiceBll.GetSmpData does.
    /// </summary>
    public class DeviceStandInTests : IDisposable
    {
        const byte Addr = 5;
        static readonly DateTime T0 = new DateTime(2024, 1, 1);
        readonly Meter meter = new Meter(Addr);

        public DeviceStandInTests()
        {
            meter.Start(0);
        }

        public void Dispose()
        {
            meter.Stop();
        }

        List<MessageQuadetorLong> Ask(MessageQuadetorLong request)
        {
            TcpIpIO comm = new TcpIpIO("127.0.0.1", (ushort)meter.Port);
            comm.open();
            List<MessageQuadetorLong> answer = comm.communicate(request);
            comm.close();
            return answer;
        }

        ByteArray Body(MessageQuadetorLong request)
        {
            List<MessageQuadetorLong> answer = Ask(request);
            Assert.True(answer != null && answer.Count == 1 && answer[0].isAnswer());
            return answer[0].read_ByteArray(4, (ushort)(answer[0].messageLength + 4));
        }

        [Fact]
        public void IdentifyConfigNotebookAndOtherBlocksDecode()
        {
            // The service scans addresses and keeps one only where DeviceAddr equals the address asked.
            SmpIdentify other = new SmpIdentify(Body(MessageQuadetorLong.getIdentify(9)));
            SmpIdentify identify = new SmpIdentify(Body(MessageQuadetorLong.getIdentify(Addr)));
            Assert.Equal(Addr, other.DeviceAddr);
            Assert.Equal(Addr, identify.DeviceAddr);
            Assert.Equal("SMP", identify.DeviceType.DeviceNameString());

            SmpConfig config = new SmpConfig(Body(MessageQuadetorLong.getConfig(Addr)));
            Assert.Equal(80, config.Web_Port);
            SmpNotebook notebook = new SmpNotebook(Body(MessageQuadetorLong.getNotebook(Addr)));
            Assert.Equal("Stand-in object", notebook.objekt);
            Assert.Equal("Stand-in measure", notebook.measName);

            Assert.Equal(230f, new SmpInstallConfig(Body(MessageQuadetorLong.getInstallConfig(Addr))).NomU);
            new SmpOutputConfig(Body(MessageQuadetorLong.getOutputDeviceConfig(Addr)));
            new SmpPqSettings(Body(MessageQuadetorLong.getPqSettings(Addr)));
            new SmpElectricityMeterConfig(Body(MessageQuadetorLong.getElmerTarif(Addr)));
            new SmpElmerActData(Body(MessageQuadetorLong.getElmerActData(Addr)));
            new SmpModemInitString(Body(MessageQuadetorLong.getModemInitString(Addr)));
            new SmpSxMProfileStatus(Body(MessageQuadetorLong.getProfileStatus(Addr)));
            Assert.Equal(1, new SmpInfoBlocks(Body(MessageQuadetorLong.getInfo(Addr, 1))).BadBlockCounter);
            Assert.Equal(8, new SmpInfoTimes(Body(MessageQuadetorLong.getInfo(Addr, 2))).TimeComm);
            Assert.Equal(18, Body(MessageQuadetorLong.getInfo(Addr, 4)).bytes.Length);
            DateTime clock = new SmpRTCTime(Body(MessageQuadetorLong.getRTCTime(Addr))).deviceDateUTC;
            Assert.InRange((DateTime.Now - clock).TotalSeconds, -5, 5);
        }

        [Fact]
        public void StatusGivesArchivePointersAndArchiveConfig()
        {
            SmpStatus status = new SmpStatus(Body(MessageQuadetorLong.getStatus(Addr)));
            Assert.Equal(1000u, status.MainMaxRecs);
            Assert.Equal(96, status.MainCurRecNo);
            Assert.Equal(T0, status.MainStartRecTime);
            Assert.Equal(T0.AddSeconds(95 * 600), status.MainLastRecTime);
            Assert.Equal(10, status.LogCurRec);
            Assert.Equal(600, status.ArcConfig.RecInterval);
            Assert.Equal(77, status.ArcConfig.getArchiveLength());

            // Program.cs: the first archive reply's status gives the start and stop addresses.
            List<MessageQuadetorLong> first = Ask(MessageQuadetorLong.getArchive(Addr, 0));
            SmpArchiveBase archive = new SmpArchiveBase(first[0].read_ByteArray(4, (ushort)(first[0].messageLength + 4)));
            Assert.Single(first);
            Assert.Equal(0, archive.archiveType);
            Assert.Equal(1000u, archive.maxRec);
            Assert.Equal(96, archive.curRec);
        }

        [Fact]
        public void ActualDataFollowsTheMaskAsked()
        {
            SmpMsgCfgInt mask = new SmpMsgCfgInt(0x1F);
            SmpActData data = new SmpActData(Body(MessageQuadetorLong.getActualData(Addr, mask)));
            Assert.Equal(0x1Fu, data.msgCfgInt.Value);
            Assert.Equal(5000, data.freq);
            Assert.Equal(new ushort[] { 23000, 23001, 23002, 23003 }, data.uLN);
            Assert.Equal(1151f, data.pwr[1]);
            Assert.Equal(301, data.iTHD[1]);

            // Phase 2 only, voltage harmonics up to 6 with odd ones, wave of U1.
            uint bits = 0x2 | 0x20 | 0x400 | (5 << 11) | (1u << 24);
            ByteArray body = Body(MessageQuadetorLong.getActualData(Addr, new SmpMsgCfgInt(bits)));
            data = new SmpActData(body);
            Assert.Equal(bits, data.msgCfgInt.Value);
            Assert.Equal(body.bytes.Length, body.counter);
            Assert.Equal(new ushort[] { 1000, 500, 333, 250, 200, 166 }, new ArraySegment<ushort>(data.HsgU[1], 0, 6));
            Assert.Equal(0, data.HsgU[0][0]);
            Assert.Equal(32768, data.waveSamples[0][0]);
        }

        [Fact]
        public void ArchiveChunksDecodeIntoRecords()
        {
            SmpArcConfig arcConfig = new SmpStatus(Body(MessageQuadetorLong.getStatus(Addr))).ArcConfig;
            // Two replies of four main records from 90: 90..95 written, 96 and 97 empty.
            List<MessageQuadetorLong> answers = Ask(MessageQuadetorLong.getArchive(Addr, 0, 90, 4, 2));
            Assert.Equal(2, answers.Count);
            DownloadProgressSummary summary = new DownloadProgressSummary(8);
            List<SmpArchiveBase> records = SmpArchiveBase.ArchiveListFactory(answers, summary, 90, arcConfig);
            Assert.Equal(6, records.Count);
            Assert.Equal(0, summary.BadCrcCounter);
            Assert.Equal(T0.AddSeconds(90 * 600), ((SmpArchiveMain)records[0]).Time);
            Assert.Equal(T0.AddSeconds(95 * 600), ((SmpArchiveMain)records[5]).Time);

            answers = Ask(MessageQuadetorLong.getArchive(Addr, 3, 8, 3, 1));
            records = SmpArchiveBase.ArchiveListFactory(answers, summary, 8, null);
            Assert.Equal(2, records.Count);
            Assert.Equal(T0.AddHours(9), ((SmpArchiveLog)records[1]).StartTime);
        }

        [Fact]
        public void SetThenGetReturnsTheWrittenBlock()
        {
            SmpConfig config = new SmpConfig(Body(MessageQuadetorLong.getConfig(Addr)));
            config.Web_Port = 8080;
            Assert.True(Ask(MessageQuadetorLong.setConfig(Addr, config, 1234))[0].isAnswerOK());
            Assert.Equal(8080, new SmpConfig(Body(MessageQuadetorLong.getConfig(Addr))).Web_Port);

            SmpNotebook notebook = new SmpNotebook(Body(MessageQuadetorLong.getNotebook(Addr)));
            notebook.measName = "Week 12";
            Assert.True(Ask(MessageQuadetorLong.setObject(Addr, notebook, 1234))[0].isAnswerOK());
            Assert.Equal("Week 12", new SmpNotebook(Body(MessageQuadetorLong.getNotebook(Addr))).measName);
        }

        [Fact]
        public void SilentMeterGivesNull()
        {
            // Another address than the meter's: no reply, so communicate times out and gives null.
            Assert.Null(Ask(MessageQuadetorLong.getConfig(Addr + 1)));
        }
    }
}
