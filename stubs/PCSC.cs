// Stand-in for pcsc-sharp (PCSC, PCSC.Iso7816), which no registry serves here: only the members that
// UserControl_FelicaPanel calls. The card reader is a device, so a plain stand-in reader is inside:
// when the environment variable PCSC_STUB_CARD names a card file, the context lists one reader holding
// that card, otherwise none. Card file: first line the IDm (8 dash-separated hex bytes), then one line
// per block of the ride-history service 090F (16 dash-separated hex bytes), newest first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PCSC.Iso7816;

namespace PCSC
{
    public enum SCardScope { User = 0, Terminal = 1, System = 2 }
    public enum SCardShareMode { Exclusive = 1, Shared = 2, Direct = 3 }
    public enum SCardProtocol { Unset = 0, T0 = 1, T1 = 2, Raw = 4, Any = T0 | T1 }
    public enum SCardReaderDisposition { Leave = 0, Reset = 1, Unpower = 2, Eject = 3 }
    public enum SCardState { Unknown = 0, Absent = 2, Present = 4, Swallowed = 8, Powered = 16, Negotiable = 32, Specific = 64 }

    public class SCardPCI
    {
        public SCardProtocol Protocol { get; private set; }

        public static SCardPCI GetPci(SCardProtocol protocol)
        {
            return new SCardPCI { Protocol = protocol };
        }
    }

    public interface ISCardContext : IDisposable
    {
        string[] GetReaders();
        ICardReader ConnectReader(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol);
    }

    public interface ICardReader : IDisposable
    {
        SCardProtocol Protocol { get; }
        IDisposable Transaction(SCardReaderDisposition disposition);
        int Transmit(SCardPCI sendPci, byte[] sendBuffer, int sendBufferLength, SCardPCI receivePci, byte[] receiveBuffer, int receiveBufferLength);
        ReaderStatus GetStatus();
    }

    public class ReaderStatus
    {
        private readonly string[] _readerNames;
        private readonly byte[] _atr;

        public ReaderStatus(string[] readerNames, SCardState state, SCardProtocol protocol, byte[] atr)
        {
            _readerNames = readerNames;
            State = state;
            Protocol = protocol;
            _atr = atr;
        }

        public SCardState State { get; private set; }
        public SCardProtocol Protocol { get; private set; }
        public string[] GetReaderNames() { return _readerNames; }
        public byte[] GetAtr() { return _atr; }
    }

    public class ContextFactory
    {
        public static readonly ContextFactory Instance = new ContextFactory();

        /// <summary>
        /// Ignores scope and opens no PC/SC context, unlike pcsc-sharp, which establishes one with
        /// the resource manager in that scope. Here the reader list comes only from PCSC_STUB_CARD,
        /// which each call reads afresh.
        /// </summary>
        public ISCardContext Establish(SCardScope scope)
        {
            return new StubContext(Environment.GetEnvironmentVariable("PCSC_STUB_CARD"));
        }
    }

    /// <summary>The stand-in reader's context: one reader while PCSC_STUB_CARD names a card file.</summary>
    internal class StubContext : ISCardContext
    {
        internal const string ReaderName = "Stand-in FeliCa Reader 0";
        private readonly string _cardFile;

        public StubContext(string cardFile) { _cardFile = cardFile; }

        public string[] GetReaders()
        {
            return !string.IsNullOrEmpty(_cardFile) && File.Exists(_cardFile) ? new[] { ReaderName } : new string[0];
        }

        public ICardReader ConnectReader(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol)
        {
            if (readerName != ReaderName || !File.Exists(_cardFile))
            {
                throw new InvalidOperationException("Unknown reader: " + readerName);
            }
            // Ignores preferredProtocol. Any share mode but Direct gives T1, whereas in pcsc-sharp
            // the protocol is whatever the card and reader negotiate.
            return new StubReader(_cardFile, mode == SCardShareMode.Direct ? SCardProtocol.Unset : SCardProtocol.T1);
        }

        public void Dispose() { }
    }

    /// <summary>The stand-in reader: answers the FeliCa APDUs of PC/SC part 3 from the card file.</summary>
    internal class StubReader : ICardReader
    {
        private const int HistoryBlockCount = 20;
        private static readonly byte[] FelicaAtr = { 0x3B, 0x8F, 0x80, 0x01, 0x80, 0x4F, 0x0C, 0xA0, 0x00, 0x00, 0x03, 0x06, 0x11, 0x00, 0x3B, 0x00, 0x00, 0x00, 0x00, 0x42 };
        private readonly byte[] _idm;
        private readonly List<byte[]> _blocks;
        private bool _historySelected;

        public StubReader(string cardFile, SCardProtocol protocol)
        {
            Protocol = protocol;
            string[] lines = File.ReadAllLines(cardFile).Where(l => l.Trim().Length > 0).ToArray();
            _idm = ParseHex(lines[0]);
            _blocks = lines.Skip(1).Select(ParseHex).ToList();
        }

        public SCardProtocol Protocol { get; private set; }

        /// <summary>
        /// Begins no transaction and locks nothing, unlike pcsc-sharp. The object it returns is the
        /// reader itself, whose Dispose does nothing.
        /// </summary>
        public IDisposable Transaction(SCardReaderDisposition disposition) { return this; }

        /// <summary>
        /// Ignores both PCIs and receiveBufferLength. The whole answer is copied into
        /// receiveBuffer, and its length is returned.
        /// </summary>
        public int Transmit(SCardPCI sendPci, byte[] sendBuffer, int sendBufferLength, SCardPCI receivePci, byte[] receiveBuffer, int receiveBufferLength)
        {
            byte[] command = sendBuffer.Take(sendBufferLength).ToArray();
            byte[] answer = Answer(command);
            Array.Copy(answer, receiveBuffer, answer.Length);
            return answer.Length;
        }

        private byte[] Answer(byte[] command)
        {
            byte[] ok = { 0x90, 0x00 };
            if (command.Length < 4 || command[0] != 0xFF)
            {
                return new byte[] { 0x6E, 0x00 };
            }
            switch ((InstructionCode)command[1])
            {
                case InstructionCode.GetData:
                    return command[2] == 0x00 ? _idm.Concat(ok).ToArray() : new byte[] { 0x6A, 0x81 };
                case InstructionCode.SelectFile:
                    _historySelected = command.Length >= 7 && command[4] == 2 && command[5] == 0x0F && command[6] == 0x09;
                    return _historySelected ? ok : new byte[] { 0x6A, 0x82 };
                case InstructionCode.ReadBinary:
                    int block = command[3];
                    if (!_historySelected || block >= HistoryBlockCount)
                    {
                        return new byte[] { 0x6A, 0x82 };
                    }
                    byte[] data = block < _blocks.Count ? _blocks[block] : new byte[16];
                    return data.Concat(ok).ToArray();
                default:
                    return new byte[] { 0x6D, 0x00 };
            }
        }

        public ReaderStatus GetStatus()
        {
            // Always reports a fixed status of Specific, T1 and a fixed ATR, whatever the reader's
            // Protocol is, where pcsc-sharp reports the card's actual state.
            return new ReaderStatus(new[] { StubContext.ReaderName }, SCardState.Specific, SCardProtocol.T1, FelicaAtr);
        }

        public void Dispose() { }

        private static byte[] ParseHex(string line)
        {
            return line.Trim().Split('-').Select(h => Convert.ToByte(h, 16)).ToArray();
        }
    }
}

namespace PCSC.Iso7816
{
    public enum IsoCase { Case1 = 0, Case2Short = 1, Case3Short = 2, Case4Short = 3, Case2Extended = 4 }
    public enum InstructionCode : byte { SelectFile = 0xA4, ReadBinary = 0xB0, GetData = 0xCA }

    public class CommandApdu
    {
        private readonly IsoCase _case;

        /// <summary>
        /// Ignores protocol. ToArray encodes only the short cases, so Case2Extended gets no Le at
        /// all here, unlike pcsc-sharp, which writes an extended Le.
        /// </summary>
        public CommandApdu(IsoCase isoCase, SCardProtocol protocol) { _case = isoCase; }

        public byte CLA { get; set; }
        public InstructionCode Instruction { get; set; }
        public byte P1 { get; set; }
        public byte P2 { get; set; }
        public byte[] Data { get; set; }
        public int Le { get; set; }

        /// <summary>CLA INS P1 P2, then Lc and the data (case 4), then Le (cases 2 and 4); short cases only.</summary>
        public byte[] ToArray()
        {
            var apdu = new List<byte> { CLA, (byte)Instruction, P1, P2 };
            if (_case == IsoCase.Case4Short)
            {
                apdu.Add((byte)Data.Length);
                apdu.AddRange(Data);
            }
            if (_case == IsoCase.Case2Short || _case == IsoCase.Case4Short)
            {
                apdu.Add((byte)Le);
            }
            return apdu.ToArray();
        }
    }

    public class ResponseApdu
    {
        private readonly byte[] _response;

        public ResponseApdu(byte[] response, int length, IsoCase isoCase, SCardProtocol protocol)
        {
            _response = response.Take(length).ToArray();
        }

        public int Length { get { return _response.Length; } }
        public byte SW1 { get { return _response[_response.Length - 2]; } }
        public byte SW2 { get { return _response[_response.Length - 1]; } }
        public bool HasData { get { return _response.Length > 2; } }
        public byte[] GetData() { return _response.Take(_response.Length - 2).ToArray(); }
    }
}
