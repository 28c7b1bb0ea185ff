/*
 * Holds a product count with its index and position, and remembers the value the count had before
 * its last assignment.
 */
using UnityEngine;

namespace EducationUI
{
    public class ProductCountData
    {
        public int index;
        public int originCount;

        public Vector2 pos = Vector2.zero;

        public int count
        {
            get
            {
                return _count;
            }
            set
            {
                // Each assignment moves the old value into originCount, so activated reflects the
                // count before the latest set. Setting 5 and then 0 leaves activated true.
                originCount = _count;
                _count = value;
            }
        }
        public int _count;

        public bool activated
        {
            get
            {
                return originCount > 0;
            }
        }
    }
}
