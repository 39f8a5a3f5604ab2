/*
 * Data object for procedure logs, declared with no members.
 */
namespace GarriNor.Dtos.ProcedureLogs
{
    public class ProcedureLogsDto
    {
    }
}
