/*
 * Names sixteen parts with explicit values 0 through 15, so casting an int in that range yields
 * the matching member.
 */
namespace NS3459Export.Model
{
    public enum PostNrDelTypes
    {
        Fagkapittel = 0,
        Bygningsdel = 1,
        Hovedlopenr = 2,
        Underlopenr = 3,
        Hovedgruppe = 4,
        Undergruppe = 5,
        Sted = 6,
        Element = 7,
        Prosess = 8,
        RekvID = 9,
        Type1 = 10,
        Type2 = 11,
        Type3 = 12,
        Type4 = 13,
        Type5 = 14,
        Type6 = 15
    }
}
