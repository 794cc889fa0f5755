/*
 * One day's history: its date and its decoded events, empty unless set.
 */
using System;
using System.Collections.Generic;

namespace SyteRel.WebApp
{
    public class DailyHistory
    {
        public DateTime Day { get; set; }
        public IEnumerable<HistoryEvent> Events { get; set; } = new List<HistoryEvent>();
    }
}
