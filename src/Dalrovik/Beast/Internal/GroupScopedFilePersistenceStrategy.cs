/*
 * Stores data in a file whose name is the hashed, sanitized key of a social group ref plus a tag,
 * such as "<hash>-<tag>.oc", giving each group and tag its own file.
 */
using Dalrovik.Beast.SocialGroups;
using System;

namespace Dalrovik.Beast.Internal {
    public class GroupScopedFilePersistenceStrategy : FilePersistenceStrategy {
        public GroupScopedFilePersistenceStrategy(Beast beast, SocialGroupRef game, string tag)
            : base(beast, MakeFilename(game, tag)) {
        }

        private static string MakeFilename(SocialGroupRef _ref, string tag) {
            return String.Format("{0}-{1}.oc", LocalStorage.HashAndSanitizeForFilename(_ref.Key), tag);
        }
    }
}
