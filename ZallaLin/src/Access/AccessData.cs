/*
 * Pairs a user with an untyped list of areas for device access checks.
 */
using System.Collections;

namespace ZallaLin.Access
{
    public class AccessData
    {
        public User user;

        public ArrayList area;
    }
}
