using System.Collections.Generic;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// Despatch transactions with the lot and serial details of what was despatched.
    /// </summary>
    public class DespatchTraceablesDTO
    {
        public List<TransactionDTO> Transactions { get; set; }
        public List<SalesOrderDespatchTraceableLineDTO> Traceables { get; set; }
    }
}
