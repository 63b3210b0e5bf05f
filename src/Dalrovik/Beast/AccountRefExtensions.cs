/*
 * Maps the short service name on an AccountRef to an account kind, either as one AccountType value
 * or as a yes/no check for a single service.
 */
using System;
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast {
    public static class AccountRefExtensions {

        /// <summary>
        /// Any unrecognised name, including null, falls to the default case and comes back as
        /// Device, so Type() can report Device for a reference whose IsDevice() returns false,
        /// since IsDevice() matches only the exact name "d".
        /// </summary>
        public static AccountType Type(this AccountRef @ref) {
            switch (@ref.ServiceName) {
                case "d":          return AccountType.Device;
                case "fb":         return AccountType.Facebook;
                case "gc":         return AccountType.GameCenter;
                case "fake":       return AccountType.Fake;
                case "dalrovik":   return AccountType.Dalrovik;
                case "gp":         return AccountType.GooglePlay;
                default:           return AccountType.Device;
            }
        }

        public static bool IsDevice(this AccountRef _ref) {
            return _ref.ServiceName == "d";
        }

        public static bool IsFacebook(this AccountRef _ref) {
            return _ref.ServiceName == "fb";
        }

        public static bool IsGameCenter(this AccountRef _ref) {
            return _ref.ServiceName == "gc";
        }

        public static bool IsDalrovik(this AccountRef _ref) {
            return _ref.ServiceName == "dalrovik";
        }

        public static bool IsFake(this AccountRef _ref) {
            return _ref.ServiceName == "fake";
        }

        public static bool IsGooglePlay(this AccountRef _ref) {
            return _ref.ServiceName == "gp";
        }
    }
}
