using System;
using QUADETOR.Communication;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
using System.Collections.Generic;
using System.IO;

namespace Syletix.Facade {
	/// <summary>
	/// Facade for device communication over a channel and for database upkeep; archive storage and
	/// conversion use the Syletix.Model configuration and measurement-name records.
	/// </summary>
	public interface IServiceFacade {
		
		/// <summary>
		/// Z urciteho pristroje da info o naplnovani na deltu a kanal
		/// </summary>
		SmpActData GetSmpActData(AbstractChannel commChanel, byte deviceAddress, SmpMsgCfgInt msgCfgInt);
		QuadetorStructure getSmpData(Type typ, AbstractChannel commChanel, byte deviceAddress);
		/// <summary>
		/// Reads archive records starting at the given address; progress is reported through the
		/// summary.
		/// </summary>
		List<SmpArchiveBase> getSmpArchive(AbstractChannel commChanel, byte deviceAddress, byte archiveType, uint archiveStartAddress, ushort archiveCount, byte replyCount, QUADETOR.Types.DownloadProgressSummary summary, SmpArcConfig arcConfig, ushort remain);
		bool storeArchiveToDB(Syletix.Model.SmpMeasNameDB measureName, Syletix.Model.SmpConfigsDB configs, SmpArchiveBase archiveRecord);
		/// <summary>
		/// Overload taking raw bytes, with the archive type choosing how they are read.
		/// </summary>
		bool storeArchiveToDB(ByteArray ba, byte archiveType, Syletix.Model.SmpMeasNameDB meas, Syletix.Model.SmpConfigsDB configs);
		DevExpress.Xpo.XPLiteObject ArchiveToArchiveDB(SmpArchiveBase arch, Syletix.Model.SmpConfigsDB configs, Syletix.Model.SmpMeasNameDB mName);
		
		/// <summary>
		/// With onlyLocal set, only local servers are listed.
		/// </summary>
		System.Collections.Generic.List<string> getServerEnumeration(bool fastLocal, bool onlyLocal);
		QUADETOR.SMO.DbInformation getDbInformation();
		bool testSqlDatabase();
		bool refreshSqlDatabase();
		/// <summary>
		/// The type names the structure class to read from the stream.
		/// </summary>
		QuadetorStructure loadStructure(Stream stream, Type type);
		void saveStructure(Stream stream, QuadetorStructure serializableStructure);

	}
}
