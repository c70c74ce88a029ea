/*
 * Records one copy of an object: its source and target object, its category, and its source and
 * target equipment. All five values are set once in the constructor and can only be read through
 * getter properties.
 */
using System;

namespace WELDEBEX
{
    public class CopiedObjects
    {
        private String s_from;
        private String s_to;
        private String s_fromequip;
        private String s_toequip;
        private String s_cat;

        public String FromEquip
        {
            get { return s_fromequip; }
        }

        public String ToEquip
        {
            get { return s_toequip; }
        }

        public String FromObject
        {
            get { return s_from; }
        }

        public String ToObject
        {
            get { return s_to; }
        }

        public String ObjectCat
        {
            get { return s_cat; }
        }

        /// <summary>
        /// The category is the third argument, ahead of both equipment values, so callers must pass
        /// arguments in this order rather than in field order.
        /// </summary>
        public CopiedObjects(String s_fromobj, String s_toobj, String s_objcat, String s_fromeq, String s_toeq)
        {
            s_from = s_fromobj;
            s_to = s_toobj;
            s_fromequip = s_fromeq;
            s_toequip = s_toeq;
            s_cat = s_objcat;
        }
    }
}
