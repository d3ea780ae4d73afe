/*
 * Writes an item of type T to a file and reads one back.
 */
namespace MiraTro.Components.IO
{
    public interface ISerializer<T>
    {
        void Serialize(T item, string fullFileName);

        T Deserialize(string fullFileName);
    }
}
