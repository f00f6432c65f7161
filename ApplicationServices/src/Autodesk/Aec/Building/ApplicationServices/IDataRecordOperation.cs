/*
 * Declares list-style operations on DataRecord items (add, insert, remove, indexed read and
 * count), plus paired get and set calls for a maximum record count and a fully expanded record
 * count.
 */
namespace Autodesk.Aec.Building.ApplicationServices
{
    public interface IDataRecordOperation
    {
        int Add(DataRecord record);
        void Insert(int index, DataRecord record);
        void RemoveAll();
        void RemoveAt(int index);
        DataRecord GetAt(int index);
        int GetCount();
        int GetMaxNumberRecords();
        void SetMaxNumberRecords(int number);
        int GetFullyExpandedRecordCount();
        void SetFullyExpandedRecordCount(int count);
    }
}
