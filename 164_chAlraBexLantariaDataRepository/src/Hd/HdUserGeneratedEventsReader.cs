using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

// Считыватель пользовательских генерируемых событий HD-репозитория
internal class HdUserGeneratedEventsReader : HdEventsFilesReaderBase {
    // Логгер
    private static readonly Logger _logger = LoggerProvider.GetLogger("HdUserGeneratedEventsReader");

    // Размер строки
    protected override int RowSize => HdUserGeneratedEventRow.RowSize;

    // Количество считанных данных
    private const int NUMBER_OF_PARSED_BYTES = 18;

    // Ограничение уровня
    private readonly LevelConstraint _levelConstraint;

    // Конструктор
    public HdUserGeneratedEventsReader(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges, IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, EventEntityCacheGroup eventEntityCacheGroup, params IEventFilterConstraint[] filterConstraints)
        : base(eventsToRetrieve, eventEntityCacheGroup, fileMappings, filesArchive, filesLock, timeRanges, filterConstraints.OfType<IFilterConstraint>().ToArray()) {
        // Only the first level constraint is used; with none, rows of every level are kept.
        _levelConstraint = FilterConstraints.OfType<LevelConstraint>().FirstOrDefault();
    }

    // Попытаться считать и отфильтровать строку (вернуть успешно ли она считана)
    protected override bool TryParseAndFilter(BinaryReader binaryReader, BinaryReader variableSizeDataBinaryReader, DateTime timestamp, DateTime acknowledgmentTimestamp, ILantariaEventEntity eventEntity, out ILantariaEventItem eventItem, out int bytesRead, out bool isFiltered) {
        // Если строка не считывается
        if (!HdUserGeneratedEventRow.TryParseRow(binaryReader, out var eventUniqueTimestamp, out var variableSizeDataStartOffset, out var eventLevel, out var eventCausedByBitchange))
        {
            // Залогировать ошибку
            LogRowParseError(_logger, timestamp, eventEntity);

            // Задать выходные параметры
            eventItem = null;
            // A negative count marks that the row could not be read, so no byte count can be
            // trusted.
            bytesRead = -1;
            isFiltered = false;

            // Вернуть ошибку
            return false;
        }

        // Задать количество считанных байт
        bytesRead = NUMBER_OF_PARSED_BYTES;

        // Если нужна фильтрация и уровень не найден
        if (_levelConstraint is not null && !_levelConstraint.Levels.Any(l => Equals(l, eventLevel))) {
            // Задать выходные параметры
            eventItem = null;
            // The row is read but rejected by level: success with no item, and isFiltered stays
            // false so the caller does not keep it.
            isFiltered = false;

            // Вернуть успех
            return true;
        }
        // Иначе если не удалось найти строку переменного размера или ошибка при ее считывании
        else if (variableSizeDataStartOffset <= -1 || variableSizeDataBinaryReader is null ||
            !HdUserGeneratedEventRow.TryParseVariableSizeDataRow(variableSizeDataBinaryReader, variableSizeDataStartOffset, out var acknowledgmentUserName,
                        out var acknowledgmentUserUId, out var userName, out var userUid, out var userComment)) {

            // Создать пользовательское событие и задать остальные выходные параметры
            eventItem = new LantariaUserGeneratedEventItem((ILantariaUserGeneratedEventEntity)eventEntity, timestamp, eventLevel, eventCausedByBitchange, null, null,
                                                      null, eventUniqueTimestamp, true);
            // The event is still kept when the variable-size part is missing or unreadable; it
            // just carries no user name, comment or user id.
            isFiltered = true;
        }
        else {
            // Создать пользовательское событие
            eventItem = new LantariaUserGeneratedEventItem((ILantariaUserGeneratedEventEntity)eventEntity, timestamp, eventLevel, eventCausedByBitchange, userName, userComment,
                                                      userUid, eventUniqueTimestamp, true);

            // Если есть подтверждение
            if (!acknowledgmentTimestamp.Equals(default)) {
                // Задать подтверждение
                eventItem.Acknowledgment =
                    new LantariaEventAcknowledgment(acknowledgmentTimestamp, acknowledgmentUserName, acknowledgmentUserUId);
            }

            // Задать остальные выходные параметры
            isFiltered = true;
        }

        // Вернуть успех
        return true;
    }
}
