/*
 * Wraps one device on one channel behind a read/write API for its SMP data structures. Every
 * read_* method builds a get message for the stored device address, passes it through request(),
 * and parses the returned body into a structure; every write_* method builds a set message with
 * the PIN and passes it through write(). Both helpers catch and log all failures, so callers see
 * only null or false, never an exception. The two-part writes chain their steps with short-circuit
 * AND, so the order of the steps matters.
 */
using System;
using System.Collections.Generic;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;
using log4net;

namespace QUADETOR.Communication
{
    /// <summary>
    /// Every member has an explicit value, so reordering the declarations never changes a code's
    /// number.
    /// </summary>
    public enum SmpResetCodes :int
    {
        RESET_MAIN = 0,
        RESET_SPROFILE = 1,
        RESET_MPROFILE = 2,
        RESET_LOG = 3,
        RESET_PQMAIN = 4,
        RESET_PQEVENTS = 5,
        RESET_ELMER = 6,
        /// <summary>
        /// The large codes are 4-byte command words ending in 0xFF, unlike the small sequential
        /// indexes.
        /// </summary>
        RESET_TO_CALIBR = 0x6C6163FF,
        RESET_DEVICE = 0x736572FF,
        RESET_TO_UPGRADE = 0x757067FF,
        /// <summary>
        /// Values 0 to 14 form a continuous sequence, with 7 and onward declared after the large
        /// codes.
        /// </summary>
        RESET_ACT_ELMER = 7,
        RESET_PAVG_MAX_CMLM = 8,
        RESET_PAVG_MAX_TOT = 9,
        RESET_GRAPHS = 10,
        RESET_MAX_DB1 = 11,
        RESET_MAX_DB2 = 12,
        RESET_TEN_MINS = 13,
        RESET_PQ_TABLE = 14
    }
    /// <summary>
    /// Write operations take a PIN and report success as bool.
    /// </summary>
    public interface IQuadetorDeviceOperations
    {
        SmpActData read_ActData();
        SmpArcConfig read_ArcConfig();
        SmpInstallConfig read_InstallConfig();
        SmpConfig read_Config();
        SmpIdentify read_Identify();
        SmpModemInitString read_ModemInitString();
        SmpNotebook read_Notebook();
        SmpOutputConfig read_OutputConfig();
        SmpPqSettings read_PQSettings();
        /// <summary>
        /// The two-object writes report one bool for both steps, so false does not tell which step
        /// failed.
        /// </summary>
        bool write_ArcConfigNotebook(SmpArcConfig ac, SmpNotebook n, ulong pin);
        bool write_Config(SmpConfig config, SmpModemInitString mis, ulong pin);
        bool write_InstallConfig(SmpInstallConfig installConfig, ulong pin);
        bool write_ModemInitString(SmpModemInitString mis, ulong pin);
        bool write_OutputConfig(SmpOutputConfig oc, ulong pin);
        bool write_PqSettings(SmpPqSettings pqSettings, ulong pin);
        /// <summary>
        /// Stores an arbitrary object alongside the connection; nothing here reads it except the
        /// deviceObject getter.
        /// </summary>
        void setObject(object obj);
    }
    /// <summary>
    /// Reads and writes one SMP device over a channel: each read_* sends the get request and
    /// builds the structure from the reply body (null when there is no good reply), each write_*
    /// sends the set request with the PIN and succeeds when the device answers with status 0.
    /// </summary>
    public class QuadetorDeviceOperations : IQuadetorDeviceOperations
    {
        /// <summary>
        /// One static logger is shared by all instances, so messages from different devices are
        /// mixed together.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(QuadetorDeviceOperations));

        private AbstractChannel channel;
        /// <summary>
        /// Passed into every message built by this instance; it is fixed for the object's lifetime.
        /// </summary>
        private byte deviceAddress;
        private object _deviceObject;

        /// <summary>
        /// Keeps the channel and address as given; every later call uses them.
        /// </summary>
        public QuadetorDeviceOperations(AbstractChannel channel, byte deviceAddress)
        {
            this.channel = channel;
            this.deviceAddress = deviceAddress;
        }

        /// <summary>
        /// The last object handed to setObject.
        /// </summary>
        public object deviceObject
        {
            get { return _deviceObject; }
        }

        /// <summary>
        /// Sends the request and returns the reply body, or null when the channel gives no single
        /// good answer.
        /// </summary>
        private ByteArray request(MessageQuadetorLong message)
        {
            try
            {
                List<MessageQuadetorLong> answer = channel.communicate(message);
                // Only a reply of exactly one non-null message that is an answer counts; an empty
                // list or several messages both fall through to the error path.
                if (answer != null && answer.Count == 1 && answer[0] != null && answer[0].isAnswer())
                {
                    // messageLength does not count the 4 header bytes, so the body runs from
                    // offset 4 to messageLength + 4. For example, messageLength 20 gives the range
                    // 4 to 24.
                    return answer[0].read_ByteArray(4, (ushort)(answer[0].messageLength + 4));
                }
                // Reached when the list is null or empty, holds more than one message, or its
                // single message is not an answer.
                log.Error("Missing or incorrect reply to message type " + message.messageType);
            }
            catch (Exception ex)
            {
                // Any exception from the channel or from parsing is logged and swallowed, so the
                // caller gets null instead.
                log.Error("Communication error", ex);
            }
            return null;
        }

        private bool write(MessageQuadetorLong message)
        {
            try
            {
                List<MessageQuadetorLong> answer = channel.communicate(message);
                // Unlike request(), this checks only the status, and any reply body is ignored.
                if (answer != null && answer.Count == 1 && answer[0] != null && answer[0].isAnswerOK())
                {
                    return true;
                }
                // Logged both for a refusal and for a missing or malformed reply, since the same
                // condition covers both.
                log.Error("Device refused message type " + message.messageType);
            }
            catch (Exception ex)
            {
                log.Error("Communication error", ex);
            }
            return false;
        }

        public SmpActData read_ActData()
        {
            // Basic actual data of all phases: phases 1-3, N and the actual data block.
            ByteArray ba = request(MessageQuadetorLong.getActualData(deviceAddress, new SmpMsgCfgInt(0x1F)));
            // A failed request gives null here, and the structure constructor is never called with
            // null.
            return ba == null ? null : new SmpActData(ba);
        }

        public SmpArcConfig read_ArcConfig()
        {
            // The archive configuration comes with the status.
            ByteArray ba = request(MessageQuadetorLong.getStatus(deviceAddress));
            // There is no separate get request for the archive configuration, so the whole status
            // is parsed and only its ArcConfig part is returned.
            return ba == null ? null : new SmpStatus(ba).ArcConfig;
        }

        public SmpInstallConfig read_InstallConfig()
        {
            ByteArray ba = request(MessageQuadetorLong.getInstallConfig(deviceAddress));
            return ba == null ? null : new SmpInstallConfig(ba);
        }

        public SmpConfig read_Config()
        {
            ByteArray ba = request(MessageQuadetorLong.getConfig(deviceAddress));
            return ba == null ? null : new SmpConfig(ba);
        }

        public SmpIdentify read_Identify()
        {
            ByteArray ba = request(MessageQuadetorLong.getIdentify(deviceAddress));
            return ba == null ? null : new SmpIdentify(ba);
        }

        public SmpModemInitString read_ModemInitString()
        {
            ByteArray ba = request(MessageQuadetorLong.getModemInitString(deviceAddress));
            return ba == null ? null : new SmpModemInitString(ba);
        }

        public SmpNotebook read_Notebook()
        {
            ByteArray ba = request(MessageQuadetorLong.getNotebook(deviceAddress));
            return ba == null ? null : new SmpNotebook(ba);
        }

        public SmpOutputConfig read_OutputConfig()
        {
            ByteArray ba = request(MessageQuadetorLong.getOutputDeviceConfig(deviceAddress));
            return ba == null ? null : new SmpOutputConfig(ba);
        }

        public SmpPqSettings read_PQSettings()
        {
            ByteArray ba = request(MessageQuadetorLong.getPqSettings(deviceAddress));
            return ba == null ? null : new SmpPqSettings(ba);
        }

        public bool write_ArcConfigNotebook(SmpArcConfig ac, SmpNotebook n, ulong pin)
        {
            // The notebook is sent only if the archive configuration was accepted; if the second
            // write fails, the first has already taken effect on the device.
            return write(MessageQuadetorLong.setArcConfig(deviceAddress, ac, pin))
                && write(MessageQuadetorLong.setObject(deviceAddress, n, pin));
        }

        public bool write_Config(SmpConfig config, SmpModemInitString mis, ulong pin)
        {
            // The modem init string is written only after the configuration succeeds, through the
            // same public method callers can use alone.
            return write(MessageQuadetorLong.setConfig(deviceAddress, config, pin))
                && write_ModemInitString(mis, pin);
        }

        public bool write_InstallConfig(SmpInstallConfig installConfig, ulong pin)
        {
            return write(MessageQuadetorLong.setInstallConfig(deviceAddress, installConfig, pin));
        }

        public bool write_ModemInitString(SmpModemInitString mis, ulong pin)
        {
            return write(MessageQuadetorLong.setModemInitString(deviceAddress, mis, pin));
        }

        public bool write_OutputConfig(SmpOutputConfig oc, ulong pin)
        {
            return write(MessageQuadetorLong.setOutputConfig(deviceAddress, oc, pin));
        }

        public bool write_PqSettings(SmpPqSettings pqSettings, ulong pin)
        {
            return write(MessageQuadetorLong.setPQSettings(deviceAddress, pqSettings, pin));
        }

        public void setObject(object obj)
        {
            // Each call replaces the previous object; it has no effect on the channel or on
            // messages.
            _deviceObject = obj;
        }
    }
}
