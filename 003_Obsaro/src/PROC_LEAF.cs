/*
 * An internal triple of int indices, embedded inline as VAR_ELEMENT's tag.
 */
namespace Obsaro
{
    internal struct PROC_LEAF
    {
        public int srvrInd;

        public int domInd;

        public int varInd;
    }
}
