/*
 * Adds read-only static string properties to the partial Resources class, each of which looks up
 * one resource key through ResourceManager.GetString with resourceCulture. The getters cache
 * nothing, so each read calls GetString again. A change to the culture that the lookup resolves
 * therefore appears on the next read, with no restart of the property. The key that is looked up
 * is the string literal inside each getter, not the property name, so renaming one without the
 * other silently points the property at a different entry. A property whose key is missing returns
 * null rather than throwing, so callers see an empty or missing text, not an error.
 */
namespace ElnoVan.Properties {
    // Keys the code reads that had no property; their texts are not in the repository (Resources.resx holds each key as its value).
    public partial class Resources {
        /// <summary>
        /// Shows the pattern that each property in this class follows: a static getter with no
        /// setter that passes its own name, as a string literal, as the key to
        /// ResourceManager.GetString. Because the properties are static, callers read them as
        /// Resources.Index7 with no instance. Adding a key means adding a property in the same
        /// shape with the literal spelled exactly as the key, because a typo in the literal
        /// compiles but returns null at run time.
        /// </summary>
        public static string Index7 {
            get {
                // GetString(name, culture) searches the resource set for the given culture, then
                // each parent culture, then the neutral resources, and returns the first match.
                // For example, a culture of ja-JP is tried as ja-JP, then ja, then neutral. When
                // resourceCulture is null, the current UI culture of the thread is used instead.
                // If no set in that chain holds the key, the result is null. If the key exists but
                // its value is not a string, GetString throws InvalidOperationException.
                return ResourceManager.GetString("Index7", resourceCulture);
            }
        }
        public static string Index24 {
            get {
                return ResourceManager.GetString("Index24", resourceCulture);
            }
        }
        public static string Index37 {
            get {
                return ResourceManager.GetString("Index37", resourceCulture);
            }
        }
        public static string Index40 {
            get {
                return ResourceManager.GetString("Index40", resourceCulture);
            }
        }
        public static string Index45 {
            get {
                return ResourceManager.GetString("Index45", resourceCulture);
            }
        }
        public static string Index68 {
            get {
                return ResourceManager.GetString("Index68", resourceCulture);
            }
        }
        public static string Index87 {
            get {
                return ResourceManager.GetString("Index87", resourceCulture);
            }
        }
        public static string Index103 {
            get {
                return ResourceManager.GetString("Index103", resourceCulture);
            }
        }
        public static string Index116 {
            get {
                return ResourceManager.GetString("Index116", resourceCulture);
            }
        }
        public static string Index118 {
            get {
                return ResourceManager.GetString("Index118", resourceCulture);
            }
        }
        public static string Index119 {
            get {
                return ResourceManager.GetString("Index119", resourceCulture);
            }
        }
        public static string Index138 {
            get {
                return ResourceManager.GetString("Index138", resourceCulture);
            }
        }
        public static string Index149 {
            get {
                return ResourceManager.GetString("Index149", resourceCulture);
            }
        }
        public static string Index150 {
            get {
                return ResourceManager.GetString("Index150", resourceCulture);
            }
        }
        public static string Index157 {
            get {
                return ResourceManager.GetString("Index157", resourceCulture);
            }
        }
        public static string Index158 {
            get {
                return ResourceManager.GetString("Index158", resourceCulture);
            }
        }
        public static string Index166 {
            get {
                return ResourceManager.GetString("Index166", resourceCulture);
            }
        }
        public static string Index167 {
            get {
                return ResourceManager.GetString("Index167", resourceCulture);
            }
        }
        public static string Index168 {
            get {
                return ResourceManager.GetString("Index168", resourceCulture);
            }
        }
        public static string Index177 {
            get {
                return ResourceManager.GetString("Index177", resourceCulture);
            }
        }
        public static string Index178 {
            get {
                return ResourceManager.GetString("Index178", resourceCulture);
            }
        }
        public static string Index183 {
            get {
                return ResourceManager.GetString("Index183", resourceCulture);
            }
        }
        public static string Index184 {
            get {
                return ResourceManager.GetString("Index184", resourceCulture);
            }
        }
        public static string Index185 {
            get {
                return ResourceManager.GetString("Index185", resourceCulture);
            }
        }
        public static string Index186 {
            get {
                return ResourceManager.GetString("Index186", resourceCulture);
            }
        }
        public static string Index192 {
            get {
                return ResourceManager.GetString("Index192", resourceCulture);
            }
        }
        public static string Index195 {
            get {
                return ResourceManager.GetString("Index195", resourceCulture);
            }
        }
        public static string Index196 {
            get {
                return ResourceManager.GetString("Index196", resourceCulture);
            }
        }
        public static string Index204 {
            get {
                return ResourceManager.GetString("Index204", resourceCulture);
            }
        }
        public static string Index209 {
            get {
                return ResourceManager.GetString("Index209", resourceCulture);
            }
        }
        public static string Index218 {
            get {
                return ResourceManager.GetString("Index218", resourceCulture);
            }
        }
        public static string Index224 {
            get {
                return ResourceManager.GetString("Index224", resourceCulture);
            }
        }
        public static string Index233 {
            get {
                return ResourceManager.GetString("Index233", resourceCulture);
            }
        }
        public static string Index235 {
            get {
                return ResourceManager.GetString("Index235", resourceCulture);
            }
        }
        public static string Index239 {
            get {
                return ResourceManager.GetString("Index239", resourceCulture);
            }
        }
        public static string Index240 {
            get {
                return ResourceManager.GetString("Index240", resourceCulture);
            }
        }
        public static string Index245 {
            get {
                return ResourceManager.GetString("Index245", resourceCulture);
            }
        }
        public static string Index247 {
            get {
                return ResourceManager.GetString("Index247", resourceCulture);
            }
        }
        public static string Index248 {
            get {
                return ResourceManager.GetString("Index248", resourceCulture);
            }
        }
        public static string Index251 {
            get {
                return ResourceManager.GetString("Index251", resourceCulture);
            }
        }
        public static string Index252 {
            get {
                return ResourceManager.GetString("Index252", resourceCulture);
            }
        }
        public static string Index253 {
            get {
                return ResourceManager.GetString("Index253", resourceCulture);
            }
        }
        public static string Index270 {
            get {
                return ResourceManager.GetString("Index270", resourceCulture);
            }
        }
        public static string Index271 {
            get {
                return ResourceManager.GetString("Index271", resourceCulture);
            }
        }
        public static string Index272 {
            get {
                return ResourceManager.GetString("Index272", resourceCulture);
            }
        }
        public static string Index273 {
            get {
                return ResourceManager.GetString("Index273", resourceCulture);
            }
        }
        public static string Index275 {
            get {
                return ResourceManager.GetString("Index275", resourceCulture);
            }
        }
        public static string Index285 {
            get {
                return ResourceManager.GetString("Index285", resourceCulture);
            }
        }
        public static string Index287 {
            get {
                return ResourceManager.GetString("Index287", resourceCulture);
            }
        }
        public static string Index289 {
            get {
                return ResourceManager.GetString("Index289", resourceCulture);
            }
        }
        public static string Index290 {
            get {
                return ResourceManager.GetString("Index290", resourceCulture);
            }
        }
        public static string Index291 {
            get {
                return ResourceManager.GetString("Index291", resourceCulture);
            }
        }
        public static string Index292 {
            get {
                return ResourceManager.GetString("Index292", resourceCulture);
            }
        }
        public static string Index293 {
            get {
                return ResourceManager.GetString("Index293", resourceCulture);
            }
        }
        public static string Index296 {
            get {
                return ResourceManager.GetString("Index296", resourceCulture);
            }
        }
        public static string Index297 {
            get {
                return ResourceManager.GetString("Index297", resourceCulture);
            }
        }
        public static string Index312 {
            get {
                return ResourceManager.GetString("Index312", resourceCulture);
            }
        }
        public static string Index331 {
            get {
                return ResourceManager.GetString("Index331", resourceCulture);
            }
        }
        public static string Index353 {
            get {
                return ResourceManager.GetString("Index353", resourceCulture);
            }
        }
        public static string Index354 {
            get {
                return ResourceManager.GetString("Index354", resourceCulture);
            }
        }
        public static string Index355 {
            get {
                return ResourceManager.GetString("Index355", resourceCulture);
            }
        }
        public static string Index356 {
            get {
                return ResourceManager.GetString("Index356", resourceCulture);
            }
        }
        public static string Index357 {
            get {
                return ResourceManager.GetString("Index357", resourceCulture);
            }
        }
        public static string Index359 {
            get {
                return ResourceManager.GetString("Index359", resourceCulture);
            }
        }
        public static string Index362 {
            get {
                return ResourceManager.GetString("Index362", resourceCulture);
            }
        }
        public static string Index366 {
            get {
                return ResourceManager.GetString("Index366", resourceCulture);
            }
        }
        public static string Index369 {
            get {
                return ResourceManager.GetString("Index369", resourceCulture);
            }
        }
        public static string Index370 {
            get {
                return ResourceManager.GetString("Index370", resourceCulture);
            }
        }
        public static string Index377 {
            get {
                return ResourceManager.GetString("Index377", resourceCulture);
            }
        }
        public static string Index378 {
            get {
                return ResourceManager.GetString("Index378", resourceCulture);
            }
        }
        public static string Index379 {
            get {
                return ResourceManager.GetString("Index379", resourceCulture);
            }
        }
        public static string Index380 {
            get {
                return ResourceManager.GetString("Index380", resourceCulture);
            }
        }
        public static string Index382 {
            get {
                return ResourceManager.GetString("Index382", resourceCulture);
            }
        }
        public static string Index384 {
            get {
                return ResourceManager.GetString("Index384", resourceCulture);
            }
        }
        public static string Index391 {
            get {
                return ResourceManager.GetString("Index391", resourceCulture);
            }
        }
        public static string Index392 {
            get {
                return ResourceManager.GetString("Index392", resourceCulture);
            }
        }
        public static string Index393 {
            get {
                return ResourceManager.GetString("Index393", resourceCulture);
            }
        }
        public static string Index394 {
            get {
                return ResourceManager.GetString("Index394", resourceCulture);
            }
        }
        public static string Index395 {
            get {
                return ResourceManager.GetString("Index395", resourceCulture);
            }
        }
        public static string Index396 {
            get {
                return ResourceManager.GetString("Index396", resourceCulture);
            }
        }
        public static string Index397 {
            get {
                return ResourceManager.GetString("Index397", resourceCulture);
            }
        }
        public static string Index402 {
            get {
                return ResourceManager.GetString("Index402", resourceCulture);
            }
        }
        public static string Index403 {
            get {
                return ResourceManager.GetString("Index403", resourceCulture);
            }
        }
        public static string Index405 {
            get {
                return ResourceManager.GetString("Index405", resourceCulture);
            }
        }
        public static string Index408 {
            get {
                return ResourceManager.GetString("Index408", resourceCulture);
            }
        }
        public static string Index463 {
            get {
                return ResourceManager.GetString("Index463", resourceCulture);
            }
        }
        public static string Index464 {
            get {
                return ResourceManager.GetString("Index464", resourceCulture);
            }
        }
        public static string Index472 {
            get {
                return ResourceManager.GetString("Index472", resourceCulture);
            }
        }
        public static string Index473 {
            get {
                return ResourceManager.GetString("Index473", resourceCulture);
            }
        }
        public static string Index481 {
            get {
                return ResourceManager.GetString("Index481", resourceCulture);
            }
        }
        public static string Index482 {
            get {
                return ResourceManager.GetString("Index482", resourceCulture);
            }
        }
        public static string Index485 {
            get {
                return ResourceManager.GetString("Index485", resourceCulture);
            }
        }
        public static string Index497 {
            get {
                return ResourceManager.GetString("Index497", resourceCulture);
            }
        }
        public static string Index507 {
            get {
                return ResourceManager.GetString("Index507", resourceCulture);
            }
        }
        public static string Index539 {
            get {
                return ResourceManager.GetString("Index539", resourceCulture);
            }
        }
        public static string Index540 {
            get {
                return ResourceManager.GetString("Index540", resourceCulture);
            }
        }
        public static string Index542 {
            get {
                return ResourceManager.GetString("Index542", resourceCulture);
            }
        }
        public static string Index545 {
            get {
                return ResourceManager.GetString("Index545", resourceCulture);
            }
        }
        public static string Index546 {
            get {
                return ResourceManager.GetString("Index546", resourceCulture);
            }
        }
        public static string Index547 {
            get {
                return ResourceManager.GetString("Index547", resourceCulture);
            }
        }
        public static string Index548 {
            get {
                return ResourceManager.GetString("Index548", resourceCulture);
            }
        }
        public static string Index549 {
            get {
                return ResourceManager.GetString("Index549", resourceCulture);
            }
        }
        public static string Index550 {
            get {
                return ResourceManager.GetString("Index550", resourceCulture);
            }
        }
        public static string Index551 {
            get {
                return ResourceManager.GetString("Index551", resourceCulture);
            }
        }
        public static string Index556 {
            get {
                return ResourceManager.GetString("Index556", resourceCulture);
            }
        }
        public static string Index557 {
            get {
                return ResourceManager.GetString("Index557", resourceCulture);
            }
        }
        public static string Index559 {
            get {
                return ResourceManager.GetString("Index559", resourceCulture);
            }
        }
        public static string Index560 {
            get {
                return ResourceManager.GetString("Index560", resourceCulture);
            }
        }
        public static string Index561 {
            get {
                return ResourceManager.GetString("Index561", resourceCulture);
            }
        }
        public static string Index562 {
            get {
                return ResourceManager.GetString("Index562", resourceCulture);
            }
        }
        public static string Index563 {
            get {
                return ResourceManager.GetString("Index563", resourceCulture);
            }
        }
        public static string Index564 {
            get {
                return ResourceManager.GetString("Index564", resourceCulture);
            }
        }
        public static string Index566 {
            get {
                return ResourceManager.GetString("Index566", resourceCulture);
            }
        }
        public static string Index570 {
            get {
                return ResourceManager.GetString("Index570", resourceCulture);
            }
        }
        public static string Index573 {
            get {
                return ResourceManager.GetString("Index573", resourceCulture);
            }
        }
        public static string Index574 {
            get {
                return ResourceManager.GetString("Index574", resourceCulture);
            }
        }
        public static string Index577 {
            get {
                return ResourceManager.GetString("Index577", resourceCulture);
            }
        }
        public static string Index581 {
            get {
                return ResourceManager.GetString("Index581", resourceCulture);
            }
        }
        public static string Index583 {
            get {
                return ResourceManager.GetString("Index583", resourceCulture);
            }
        }
        public static string Index593 {
            get {
                return ResourceManager.GetString("Index593", resourceCulture);
            }
        }
        public static string Index594 {
            get {
                return ResourceManager.GetString("Index594", resourceCulture);
            }
        }
        public static string Index596 {
            get {
                return ResourceManager.GetString("Index596", resourceCulture);
            }
        }
        public static string Index597 {
            get {
                return ResourceManager.GetString("Index597", resourceCulture);
            }
        }
        public static string Index599 {
            get {
                return ResourceManager.GetString("Index599", resourceCulture);
            }
        }
        public static string Index600 {
            get {
                return ResourceManager.GetString("Index600", resourceCulture);
            }
        }
        public static string Index601 {
            get {
                return ResourceManager.GetString("Index601", resourceCulture);
            }
        }
        public static string Index603 {
            get {
                return ResourceManager.GetString("Index603", resourceCulture);
            }
        }
        public static string Index613 {
            get {
                return ResourceManager.GetString("Index613", resourceCulture);
            }
        }
        public static string Index614 {
            get {
                return ResourceManager.GetString("Index614", resourceCulture);
            }
        }
        public static string Index621 {
            get {
                return ResourceManager.GetString("Index621", resourceCulture);
            }
        }
        public static string Index625 {
            get {
                return ResourceManager.GetString("Index625", resourceCulture);
            }
        }
        public static string Index627 {
            get {
                return ResourceManager.GetString("Index627", resourceCulture);
            }
        }
        public static string Index638 {
            get {
                return ResourceManager.GetString("Index638", resourceCulture);
            }
        }
        public static string Index639 {
            get {
                return ResourceManager.GetString("Index639", resourceCulture);
            }
        }
        public static string Index640 {
            get {
                return ResourceManager.GetString("Index640", resourceCulture);
            }
        }
        public static string Index641 {
            get {
                return ResourceManager.GetString("Index641", resourceCulture);
            }
        }
        public static string Index642 {
            get {
                return ResourceManager.GetString("Index642", resourceCulture);
            }
        }
        public static string Index643 {
            get {
                return ResourceManager.GetString("Index643", resourceCulture);
            }
        }
        public static string Index644 {
            get {
                return ResourceManager.GetString("Index644", resourceCulture);
            }
        }
        public static string Index645 {
            get {
                return ResourceManager.GetString("Index645", resourceCulture);
            }
        }
        public static string Index646 {
            get {
                return ResourceManager.GetString("Index646", resourceCulture);
            }
        }
        public static string Index647 {
            get {
                return ResourceManager.GetString("Index647", resourceCulture);
            }
        }
        public static string Index661 {
            get {
                return ResourceManager.GetString("Index661", resourceCulture);
            }
        }
        public static string Index673 {
            get {
                return ResourceManager.GetString("Index673", resourceCulture);
            }
        }
        public static string Index674 {
            get {
                return ResourceManager.GetString("Index674", resourceCulture);
            }
        }
        public static string Index675 {
            get {
                return ResourceManager.GetString("Index675", resourceCulture);
            }
        }
        public static string Index678 {
            get {
                return ResourceManager.GetString("Index678", resourceCulture);
            }
        }
        public static string Index687 {
            get {
                return ResourceManager.GetString("Index687", resourceCulture);
            }
        }
        public static string Index688 {
            get {
                return ResourceManager.GetString("Index688", resourceCulture);
            }
        }
        public static string Index697 {
            get {
                return ResourceManager.GetString("Index697", resourceCulture);
            }
        }
        public static string Index698 {
            get {
                return ResourceManager.GetString("Index698", resourceCulture);
            }
        }
        public static string Index699 {
            get {
                return ResourceManager.GetString("Index699", resourceCulture);
            }
        }
        public static string Index700 {
            get {
                return ResourceManager.GetString("Index700", resourceCulture);
            }
        }
        public static string Index703 {
            get {
                return ResourceManager.GetString("Index703", resourceCulture);
            }
        }
        public static string Index705 {
            get {
                return ResourceManager.GetString("Index705", resourceCulture);
            }
        }
        public static string Index707 {
            get {
                return ResourceManager.GetString("Index707", resourceCulture);
            }
        }
        public static string Index712 {
            get {
                return ResourceManager.GetString("Index712", resourceCulture);
            }
        }
        public static string Index713 {
            get {
                return ResourceManager.GetString("Index713", resourceCulture);
            }
        }
        public static string Index714 {
            get {
                return ResourceManager.GetString("Index714", resourceCulture);
            }
        }
        public static string Index719 {
            get {
                return ResourceManager.GetString("Index719", resourceCulture);
            }
        }
        public static string Index720 {
            get {
                return ResourceManager.GetString("Index720", resourceCulture);
            }
        }
        public static string Index722 {
            get {
                return ResourceManager.GetString("Index722", resourceCulture);
            }
        }
        public static string Index723 {
            get {
                return ResourceManager.GetString("Index723", resourceCulture);
            }
        }
        public static string Index724 {
            get {
                return ResourceManager.GetString("Index724", resourceCulture);
            }
        }
        public static string Index726 {
            get {
                return ResourceManager.GetString("Index726", resourceCulture);
            }
        }
        public static string Index734 {
            get {
                return ResourceManager.GetString("Index734", resourceCulture);
            }
        }
        public static string Index742 {
            get {
                return ResourceManager.GetString("Index742", resourceCulture);
            }
        }
        public static string Index743 {
            get {
                return ResourceManager.GetString("Index743", resourceCulture);
            }
        }
        public static string Index744 {
            get {
                return ResourceManager.GetString("Index744", resourceCulture);
            }
        }
        public static string Index745 {
            get {
                return ResourceManager.GetString("Index745", resourceCulture);
            }
        }
        public static string Index746 {
            get {
                return ResourceManager.GetString("Index746", resourceCulture);
            }
        }
        public static string Index747 {
            get {
                return ResourceManager.GetString("Index747", resourceCulture);
            }
        }
        public static string Index748 {
            get {
                return ResourceManager.GetString("Index748", resourceCulture);
            }
        }
        public static string Index750 {
            get {
                return ResourceManager.GetString("Index750", resourceCulture);
            }
        }
        public static string Index753 {
            get {
                return ResourceManager.GetString("Index753", resourceCulture);
            }
        }
        public static string Index754 {
            get {
                return ResourceManager.GetString("Index754", resourceCulture);
            }
        }
        public static string Index755 {
            get {
                return ResourceManager.GetString("Index755", resourceCulture);
            }
        }
        public static string Index756 {
            get {
                return ResourceManager.GetString("Index756", resourceCulture);
            }
        }
        public static string Index758 {
            get {
                return ResourceManager.GetString("Index758", resourceCulture);
            }
        }
        public static string Index759 {
            get {
                return ResourceManager.GetString("Index759", resourceCulture);
            }
        }
        public static string Index760 {
            get {
                return ResourceManager.GetString("Index760", resourceCulture);
            }
        }
        public static string Index761 {
            get {
                return ResourceManager.GetString("Index761", resourceCulture);
            }
        }
        public static string Index763 {
            get {
                return ResourceManager.GetString("Index763", resourceCulture);
            }
        }
        public static string Index765 {
            get {
                return ResourceManager.GetString("Index765", resourceCulture);
            }
        }
        public static string Index766 {
            get {
                return ResourceManager.GetString("Index766", resourceCulture);
            }
        }
        public static string Index767 {
            get {
                return ResourceManager.GetString("Index767", resourceCulture);
            }
        }
        public static string Index768 {
            get {
                return ResourceManager.GetString("Index768", resourceCulture);
            }
        }
        public static string Index770 {
            get {
                return ResourceManager.GetString("Index770", resourceCulture);
            }
        }
        public static string Index772 {
            get {
                return ResourceManager.GetString("Index772", resourceCulture);
            }
        }
        public static string Index773 {
            get {
                return ResourceManager.GetString("Index773", resourceCulture);
            }
        }
        public static string Index774 {
            get {
                return ResourceManager.GetString("Index774", resourceCulture);
            }
        }
        public static string Index775 {
            get {
                return ResourceManager.GetString("Index775", resourceCulture);
            }
        }
        public static string Index777 {
            get {
                return ResourceManager.GetString("Index777", resourceCulture);
            }
        }
        public static string Index779 {
            get {
                return ResourceManager.GetString("Index779", resourceCulture);
            }
        }
        public static string Index780 {
            get {
                return ResourceManager.GetString("Index780", resourceCulture);
            }
        }
        public static string Index781 {
            get {
                return ResourceManager.GetString("Index781", resourceCulture);
            }
        }
        public static string Index782 {
            get {
                return ResourceManager.GetString("Index782", resourceCulture);
            }
        }
        public static string Index784 {
            get {
                return ResourceManager.GetString("Index784", resourceCulture);
            }
        }
        public static string Index786 {
            get {
                return ResourceManager.GetString("Index786", resourceCulture);
            }
        }
        public static string Index787 {
            get {
                return ResourceManager.GetString("Index787", resourceCulture);
            }
        }
        public static string Index789 {
            get {
                return ResourceManager.GetString("Index789", resourceCulture);
            }
        }
        public static string Index790 {
            get {
                return ResourceManager.GetString("Index790", resourceCulture);
            }
        }
        public static string Index792 {
            get {
                return ResourceManager.GetString("Index792", resourceCulture);
            }
        }
        public static string Index793 {
            get {
                return ResourceManager.GetString("Index793", resourceCulture);
            }
        }
        public static string Index794 {
            get {
                return ResourceManager.GetString("Index794", resourceCulture);
            }
        }
        public static string Index795 {
            get {
                return ResourceManager.GetString("Index795", resourceCulture);
            }
        }
        public static string Index797 {
            get {
                return ResourceManager.GetString("Index797", resourceCulture);
            }
        }
        public static string Index799 {
            get {
                return ResourceManager.GetString("Index799", resourceCulture);
            }
        }
        public static string Index800 {
            get {
                return ResourceManager.GetString("Index800", resourceCulture);
            }
        }
        public static string Index801 {
            get {
                return ResourceManager.GetString("Index801", resourceCulture);
            }
        }
        public static string Index802 {
            get {
                return ResourceManager.GetString("Index802", resourceCulture);
            }
        }
        public static string Index803 {
            get {
                return ResourceManager.GetString("Index803", resourceCulture);
            }
        }
        public static string Index805 {
            get {
                return ResourceManager.GetString("Index805", resourceCulture);
            }
        }
        public static string Index806 {
            get {
                return ResourceManager.GetString("Index806", resourceCulture);
            }
        }
        public static string Index808 {
            get {
                return ResourceManager.GetString("Index808", resourceCulture);
            }
        }
        public static string Index809 {
            get {
                return ResourceManager.GetString("Index809", resourceCulture);
            }
        }
        public static string Index811 {
            get {
                return ResourceManager.GetString("Index811", resourceCulture);
            }
        }
        public static string Index813 {
            get {
                return ResourceManager.GetString("Index813", resourceCulture);
            }
        }
        public static string Index814 {
            get {
                return ResourceManager.GetString("Index814", resourceCulture);
            }
        }
        public static string Index815 {
            get {
                return ResourceManager.GetString("Index815", resourceCulture);
            }
        }
        public static string Index817 {
            get {
                return ResourceManager.GetString("Index817", resourceCulture);
            }
        }
        public static string Index818 {
            get {
                return ResourceManager.GetString("Index818", resourceCulture);
            }
        }
        public static string Index820 {
            get {
                return ResourceManager.GetString("Index820", resourceCulture);
            }
        }
        public static string Index821 {
            get {
                return ResourceManager.GetString("Index821", resourceCulture);
            }
        }
        public static string Index823 {
            get {
                return ResourceManager.GetString("Index823", resourceCulture);
            }
        }
        public static string Index824 {
            get {
                return ResourceManager.GetString("Index824", resourceCulture);
            }
        }
        public static string Index825 {
            get {
                return ResourceManager.GetString("Index825", resourceCulture);
            }
        }
        public static string Index826 {
            get {
                return ResourceManager.GetString("Index826", resourceCulture);
            }
        }
        public static string Index828 {
            get {
                return ResourceManager.GetString("Index828", resourceCulture);
            }
        }
        public static string Index830 {
            get {
                return ResourceManager.GetString("Index830", resourceCulture);
            }
        }
        public static string Index831 {
            get {
                return ResourceManager.GetString("Index831", resourceCulture);
            }
        }
        public static string Index832 {
            get {
                return ResourceManager.GetString("Index832", resourceCulture);
            }
        }
        public static string Index833 {
            get {
                return ResourceManager.GetString("Index833", resourceCulture);
            }
        }
        public static string Index835 {
            get {
                return ResourceManager.GetString("Index835", resourceCulture);
            }
        }
        public static string Index837 {
            get {
                return ResourceManager.GetString("Index837", resourceCulture);
            }
        }
        public static string Index838 {
            get {
                return ResourceManager.GetString("Index838", resourceCulture);
            }
        }
        public static string Index840 {
            get {
                return ResourceManager.GetString("Index840", resourceCulture);
            }
        }
        public static string Index841 {
            get {
                return ResourceManager.GetString("Index841", resourceCulture);
            }
        }
        public static string Index843 {
            get {
                return ResourceManager.GetString("Index843", resourceCulture);
            }
        }
        public static string Index844 {
            get {
                return ResourceManager.GetString("Index844", resourceCulture);
            }
        }
        public static string Index850 {
            get {
                return ResourceManager.GetString("Index850", resourceCulture);
            }
        }
        public static string Index851 {
            get {
                return ResourceManager.GetString("Index851", resourceCulture);
            }
        }
        public static string Index852 {
            get {
                return ResourceManager.GetString("Index852", resourceCulture);
            }
        }
        public static string Index853 {
            get {
                return ResourceManager.GetString("Index853", resourceCulture);
            }
        }
        public static string Index854 {
            get {
                return ResourceManager.GetString("Index854", resourceCulture);
            }
        }
        public static string Index855 {
            get {
                return ResourceManager.GetString("Index855", resourceCulture);
            }
        }
        public static string Index856 {
            get {
                return ResourceManager.GetString("Index856", resourceCulture);
            }
        }
        public static string Index857 {
            get {
                return ResourceManager.GetString("Index857", resourceCulture);
            }
        }
        public static string Index858 {
            get {
                return ResourceManager.GetString("Index858", resourceCulture);
            }
        }
        public static string Index859 {
            get {
                return ResourceManager.GetString("Index859", resourceCulture);
            }
        }
        public static string Index860 {
            get {
                return ResourceManager.GetString("Index860", resourceCulture);
            }
        }
        public static string Index861 {
            get {
                return ResourceManager.GetString("Index861", resourceCulture);
            }
        }
        public static string Index862 {
            get {
                return ResourceManager.GetString("Index862", resourceCulture);
            }
        }
        public static string Index863 {
            get {
                return ResourceManager.GetString("Index863", resourceCulture);
            }
        }
        public static string Index864 {
            get {
                return ResourceManager.GetString("Index864", resourceCulture);
            }
        }
        public static string Index865 {
            get {
                return ResourceManager.GetString("Index865", resourceCulture);
            }
        }
        public static string Index866 {
            get {
                return ResourceManager.GetString("Index866", resourceCulture);
            }
        }
        public static string Index867 {
            get {
                return ResourceManager.GetString("Index867", resourceCulture);
            }
        }
        public static string Index868 {
            get {
                return ResourceManager.GetString("Index868", resourceCulture);
            }
        }
        public static string Index869 {
            get {
                return ResourceManager.GetString("Index869", resourceCulture);
            }
        }
        public static string Index870 {
            get {
                return ResourceManager.GetString("Index870", resourceCulture);
            }
        }
        public static string Index871 {
            get {
                return ResourceManager.GetString("Index871", resourceCulture);
            }
        }
        public static string Index872 {
            get {
                return ResourceManager.GetString("Index872", resourceCulture);
            }
        }
        public static string Index873 {
            get {
                return ResourceManager.GetString("Index873", resourceCulture);
            }
        }
        public static string Index874 {
            get {
                return ResourceManager.GetString("Index874", resourceCulture);
            }
        }
        public static string Index875 {
            get {
                return ResourceManager.GetString("Index875", resourceCulture);
            }
        }
        public static string Index876 {
            get {
                return ResourceManager.GetString("Index876", resourceCulture);
            }
        }
        public static string Index877 {
            get {
                return ResourceManager.GetString("Index877", resourceCulture);
            }
        }
        public static string Index878 {
            get {
                return ResourceManager.GetString("Index878", resourceCulture);
            }
        }
        public static string Index879 {
            get {
                return ResourceManager.GetString("Index879", resourceCulture);
            }
        }
        public static string Index880 {
            get {
                return ResourceManager.GetString("Index880", resourceCulture);
            }
        }
        public static string Index881 {
            get {
                return ResourceManager.GetString("Index881", resourceCulture);
            }
        }
        public static string Index882 {
            get {
                return ResourceManager.GetString("Index882", resourceCulture);
            }
        }
        public static string Index883 {
            get {
                return ResourceManager.GetString("Index883", resourceCulture);
            }
        }
        public static string Index885 {
            get {
                return ResourceManager.GetString("Index885", resourceCulture);
            }
        }
        public static string Index886 {
            get {
                return ResourceManager.GetString("Index886", resourceCulture);
            }
        }
        public static string Index887 {
            get {
                return ResourceManager.GetString("Index887", resourceCulture);
            }
        }
        public static string Index888 {
            get {
                return ResourceManager.GetString("Index888", resourceCulture);
            }
        }
        public static string Index889 {
            get {
                return ResourceManager.GetString("Index889", resourceCulture);
            }
        }
        public static string Index890 {
            get {
                return ResourceManager.GetString("Index890", resourceCulture);
            }
        }
        public static string Index895 {
            get {
                return ResourceManager.GetString("Index895", resourceCulture);
            }
        }
        public static string Index1012 {
            get {
                return ResourceManager.GetString("Index1012", resourceCulture);
            }
        }
        public static string Index1013 {
            get {
                return ResourceManager.GetString("Index1013", resourceCulture);
            }
        }
        public static string Index1015 {
            get {
                return ResourceManager.GetString("Index1015", resourceCulture);
            }
        }
        public static string Index1018 {
            get {
                return ResourceManager.GetString("Index1018", resourceCulture);
            }
        }
        public static string Index1029 {
            get {
                return ResourceManager.GetString("Index1029", resourceCulture);
            }
        }
        public static string Index1030 {
            get {
                return ResourceManager.GetString("Index1030", resourceCulture);
            }
        }
        public static string Index1032 {
            get {
                return ResourceManager.GetString("Index1032", resourceCulture);
            }
        }
        public static string Index1037 {
            get {
                return ResourceManager.GetString("Index1037", resourceCulture);
            }
        }
        public static string Index1057 {
            get {
                return ResourceManager.GetString("Index1057", resourceCulture);
            }
        }
        public static string Index1061 {
            get {
                return ResourceManager.GetString("Index1061", resourceCulture);
            }
        }
        public static string Index1070 {
            get {
                return ResourceManager.GetString("Index1070", resourceCulture);
            }
        }
        public static string Index1088 {
            get {
                return ResourceManager.GetString("Index1088", resourceCulture);
            }
        }
        public static string Index1090 {
            get {
                return ResourceManager.GetString("Index1090", resourceCulture);
            }
        }
        public static string Index1092 {
            get {
                return ResourceManager.GetString("Index1092", resourceCulture);
            }
        }
        public static string Index1102 {
            get {
                return ResourceManager.GetString("Index1102", resourceCulture);
            }
        }
        public static string Index1105 {
            get {
                return ResourceManager.GetString("Index1105", resourceCulture);
            }
        }
        public static string Index1153 {
            get {
                return ResourceManager.GetString("Index1153", resourceCulture);
            }
        }
        public static string Index1154 {
            get {
                return ResourceManager.GetString("Index1154", resourceCulture);
            }
        }
        public static string Index1163 {
            get {
                return ResourceManager.GetString("Index1163", resourceCulture);
            }
        }
        public static string Index1164 {
            get {
                return ResourceManager.GetString("Index1164", resourceCulture);
            }
        }
        public static string Index1166 {
            get {
                return ResourceManager.GetString("Index1166", resourceCulture);
            }
        }
        public static string Index1167 {
            get {
                return ResourceManager.GetString("Index1167", resourceCulture);
            }
        }
        public static string Index1170 {
            get {
                return ResourceManager.GetString("Index1170", resourceCulture);
            }
        }
        public static string Index1171 {
            get {
                return ResourceManager.GetString("Index1171", resourceCulture);
            }
        }
        public static string Index1172 {
            get {
                return ResourceManager.GetString("Index1172", resourceCulture);
            }
        }
        public static string Index1173 {
            get {
                return ResourceManager.GetString("Index1173", resourceCulture);
            }
        }
        public static string Index1174 {
            get {
                return ResourceManager.GetString("Index1174", resourceCulture);
            }
        }
        public static string Index1175 {
            get {
                return ResourceManager.GetString("Index1175", resourceCulture);
            }
        }
        public static string Index1176 {
            get {
                return ResourceManager.GetString("Index1176", resourceCulture);
            }
        }
        public static string Index1177 {
            get {
                return ResourceManager.GetString("Index1177", resourceCulture);
            }
        }
        public static string Index1178 {
            get {
                return ResourceManager.GetString("Index1178", resourceCulture);
            }
        }
        public static string Index1179 {
            get {
                return ResourceManager.GetString("Index1179", resourceCulture);
            }
        }
        public static string Index1180 {
            get {
                return ResourceManager.GetString("Index1180", resourceCulture);
            }
        }
        public static string Index1181 {
            get {
                return ResourceManager.GetString("Index1181", resourceCulture);
            }
        }
        public static string Index1182 {
            get {
                return ResourceManager.GetString("Index1182", resourceCulture);
            }
        }
        public static string Index1184 {
            get {
                return ResourceManager.GetString("Index1184", resourceCulture);
            }
        }
        public static string Index1205 {
            get {
                return ResourceManager.GetString("Index1205", resourceCulture);
            }
        }
        public static string Index1206 {
            get {
                return ResourceManager.GetString("Index1206", resourceCulture);
            }
        }
        public static string Index1211 {
            get {
                return ResourceManager.GetString("Index1211", resourceCulture);
            }
        }
        public static string Index1212 {
            get {
                return ResourceManager.GetString("Index1212", resourceCulture);
            }
        }
        public static string Index1213 {
            get {
                return ResourceManager.GetString("Index1213", resourceCulture);
            }
        }
        public static string Index1223 {
            get {
                return ResourceManager.GetString("Index1223", resourceCulture);
            }
        }
        public static string Index1224 {
            get {
                return ResourceManager.GetString("Index1224", resourceCulture);
            }
        }
        public static string Index1225 {
            get {
                return ResourceManager.GetString("Index1225", resourceCulture);
            }
        }
        public static string Index1226 {
            get {
                return ResourceManager.GetString("Index1226", resourceCulture);
            }
        }
        public static string Index1227 {
            get {
                return ResourceManager.GetString("Index1227", resourceCulture);
            }
        }
        public static string Index1228 {
            get {
                return ResourceManager.GetString("Index1228", resourceCulture);
            }
        }
        public static string Index1246 {
            get {
                return ResourceManager.GetString("Index1246", resourceCulture);
            }
        }
        public static string Index1263 {
            get {
                return ResourceManager.GetString("Index1263", resourceCulture);
            }
        }
        public static string Index1267 {
            get {
                return ResourceManager.GetString("Index1267", resourceCulture);
            }
        }
        public static string Index1277 {
            get {
                return ResourceManager.GetString("Index1277", resourceCulture);
            }
        }
        public static string Index1278 {
            get {
                return ResourceManager.GetString("Index1278", resourceCulture);
            }
        }
        public static string Index1282 {
            get {
                return ResourceManager.GetString("Index1282", resourceCulture);
            }
        }
        public static string Index1287 {
            get {
                return ResourceManager.GetString("Index1287", resourceCulture);
            }
        }
        public static string Index1309 {
            get {
                return ResourceManager.GetString("Index1309", resourceCulture);
            }
        }
        public static string Index1313 {
            get {
                return ResourceManager.GetString("Index1313", resourceCulture);
            }
        }
        public static string Index1314 {
            get {
                return ResourceManager.GetString("Index1314", resourceCulture);
            }
        }
        public static string Index1320 {
            get {
                return ResourceManager.GetString("Index1320", resourceCulture);
            }
        }
        public static string Index1321 {
            get {
                return ResourceManager.GetString("Index1321", resourceCulture);
            }
        }
        public static string Index1324 {
            get {
                return ResourceManager.GetString("Index1324", resourceCulture);
            }
        }
        public static string Index1326 {
            get {
                return ResourceManager.GetString("Index1326", resourceCulture);
            }
        }
        public static string Index1327 {
            get {
                return ResourceManager.GetString("Index1327", resourceCulture);
            }
        }
        public static string Index1331 {
            get {
                return ResourceManager.GetString("Index1331", resourceCulture);
            }
        }
        public static string Index1332 {
            get {
                return ResourceManager.GetString("Index1332", resourceCulture);
            }
        }
        public static string Index1333 {
            get {
                return ResourceManager.GetString("Index1333", resourceCulture);
            }
        }
        public static string Index1334 {
            get {
                return ResourceManager.GetString("Index1334", resourceCulture);
            }
        }
        public static string Index1349 {
            get {
                return ResourceManager.GetString("Index1349", resourceCulture);
            }
        }
        public static string Index1362 {
            get {
                return ResourceManager.GetString("Index1362", resourceCulture);
            }
        }
        public static string Index1363 {
            get {
                return ResourceManager.GetString("Index1363", resourceCulture);
            }
        }
        public static string Index1369 {
            get {
                return ResourceManager.GetString("Index1369", resourceCulture);
            }
        }
        public static string Index1370 {
            get {
                return ResourceManager.GetString("Index1370", resourceCulture);
            }
        }
        public static string Index1371 {
            get {
                return ResourceManager.GetString("Index1371", resourceCulture);
            }
        }
        public static string Index1372 {
            get {
                return ResourceManager.GetString("Index1372", resourceCulture);
            }
        }
        public static string Index1373 {
            get {
                return ResourceManager.GetString("Index1373", resourceCulture);
            }
        }
        public static string Index1382 {
            get {
                return ResourceManager.GetString("Index1382", resourceCulture);
            }
        }
        public static string Index1393 {
            get {
                return ResourceManager.GetString("Index1393", resourceCulture);
            }
        }
        public static string Index1397 {
            get {
                return ResourceManager.GetString("Index1397", resourceCulture);
            }
        }
        public static string Index1403 {
            get {
                return ResourceManager.GetString("Index1403", resourceCulture);
            }
        }
        public static string Index1405 {
            get {
                return ResourceManager.GetString("Index1405", resourceCulture);
            }
        }
        public static string Index1414 {
            get {
                return ResourceManager.GetString("Index1414", resourceCulture);
            }
        }
        public static string Index1561 {
            get {
                return ResourceManager.GetString("Index1561", resourceCulture);
            }
        }
        public static string Index1562 {
            get {
                return ResourceManager.GetString("Index1562", resourceCulture);
            }
        }
        public static string Index1570 {
            get {
                return ResourceManager.GetString("Index1570", resourceCulture);
            }
        }
        public static string Index1571 {
            get {
                return ResourceManager.GetString("Index1571", resourceCulture);
            }
        }
        public static string Index1572 {
            get {
                return ResourceManager.GetString("Index1572", resourceCulture);
            }
        }
        public static string Index1590 {
            get {
                return ResourceManager.GetString("Index1590", resourceCulture);
            }
        }
        public static string Index1591 {
            get {
                return ResourceManager.GetString("Index1591", resourceCulture);
            }
        }
        public static string Index1593 {
            get {
                return ResourceManager.GetString("Index1593", resourceCulture);
            }
        }
        public static string Index1594 {
            get {
                return ResourceManager.GetString("Index1594", resourceCulture);
            }
        }
        public static string Index1595 {
            get {
                return ResourceManager.GetString("Index1595", resourceCulture);
            }
        }
        public static string Index1601 {
            get {
                return ResourceManager.GetString("Index1601", resourceCulture);
            }
        }
        public static string Index1609 {
            get {
                return ResourceManager.GetString("Index1609", resourceCulture);
            }
        }
        public static string Index1611 {
            get {
                return ResourceManager.GetString("Index1611", resourceCulture);
            }
        }
        public static string Index1631 {
            get {
                return ResourceManager.GetString("Index1631", resourceCulture);
            }
        }
        public static string Index1634 {
            get {
                return ResourceManager.GetString("Index1634", resourceCulture);
            }
        }
        public static string Index1635 {
            get {
                return ResourceManager.GetString("Index1635", resourceCulture);
            }
        }
        public static string Index1636 {
            get {
                return ResourceManager.GetString("Index1636", resourceCulture);
            }
        }
        public static string Index1645 {
            get {
                return ResourceManager.GetString("Index1645", resourceCulture);
            }
        }
        public static string Index1646 {
            get {
                return ResourceManager.GetString("Index1646", resourceCulture);
            }
        }
        public static string Index1647 {
            get {
                return ResourceManager.GetString("Index1647", resourceCulture);
            }
        }
        public static string Index1648 {
            get {
                return ResourceManager.GetString("Index1648", resourceCulture);
            }
        }
        public static string Index1649 {
            get {
                return ResourceManager.GetString("Index1649", resourceCulture);
            }
        }
        public static string Index1650 {
            get {
                return ResourceManager.GetString("Index1650", resourceCulture);
            }
        }
        public static string Index1651 {
            get {
                return ResourceManager.GetString("Index1651", resourceCulture);
            }
        }
        public static string Index1652 {
            get {
                return ResourceManager.GetString("Index1652", resourceCulture);
            }
        }
        public static string Index1653 {
            get {
                return ResourceManager.GetString("Index1653", resourceCulture);
            }
        }
        public static string Index1654 {
            get {
                return ResourceManager.GetString("Index1654", resourceCulture);
            }
        }
        public static string Index1655 {
            get {
                return ResourceManager.GetString("Index1655", resourceCulture);
            }
        }
        public static string Index1656 {
            get {
                return ResourceManager.GetString("Index1656", resourceCulture);
            }
        }
        public static string Index1657 {
            get {
                return ResourceManager.GetString("Index1657", resourceCulture);
            }
        }
        public static string Index1658 {
            get {
                return ResourceManager.GetString("Index1658", resourceCulture);
            }
        }
        public static string Index1659 {
            get {
                return ResourceManager.GetString("Index1659", resourceCulture);
            }
        }
        public static string Index1660 {
            get {
                return ResourceManager.GetString("Index1660", resourceCulture);
            }
        }
        public static string Index1661 {
            get {
                return ResourceManager.GetString("Index1661", resourceCulture);
            }
        }
        public static string Index1662 {
            get {
                return ResourceManager.GetString("Index1662", resourceCulture);
            }
        }
        public static string Index1663 {
            get {
                return ResourceManager.GetString("Index1663", resourceCulture);
            }
        }
        public static string Index1664 {
            get {
                return ResourceManager.GetString("Index1664", resourceCulture);
            }
        }
        public static string Index1694 {
            get {
                return ResourceManager.GetString("Index1694", resourceCulture);
            }
        }
        public static string Index1696 {
            get {
                return ResourceManager.GetString("Index1696", resourceCulture);
            }
        }
        public static string Index1699 {
            get {
                return ResourceManager.GetString("Index1699", resourceCulture);
            }
        }
        public static string Index1700 {
            get {
                return ResourceManager.GetString("Index1700", resourceCulture);
            }
        }
        public static string Index1702 {
            get {
                return ResourceManager.GetString("Index1702", resourceCulture);
            }
        }
        public static string Index1703 {
            get {
                return ResourceManager.GetString("Index1703", resourceCulture);
            }
        }
        public static string Index1704 {
            get {
                return ResourceManager.GetString("Index1704", resourceCulture);
            }
        }
        public static string Index1705 {
            get {
                return ResourceManager.GetString("Index1705", resourceCulture);
            }
        }
        public static string Index1706 {
            get {
                return ResourceManager.GetString("Index1706", resourceCulture);
            }
        }
        public static string Index1707 {
            get {
                return ResourceManager.GetString("Index1707", resourceCulture);
            }
        }
        public static string Index1708 {
            get {
                return ResourceManager.GetString("Index1708", resourceCulture);
            }
        }
        public static string Index1709 {
            get {
                return ResourceManager.GetString("Index1709", resourceCulture);
            }
        }
        public static string Index1710 {
            get {
                return ResourceManager.GetString("Index1710", resourceCulture);
            }
        }
        public static string Index1711 {
            get {
                return ResourceManager.GetString("Index1711", resourceCulture);
            }
        }
        public static string Index1712 {
            get {
                return ResourceManager.GetString("Index1712", resourceCulture);
            }
        }
        public static string Index1713 {
            get {
                return ResourceManager.GetString("Index1713", resourceCulture);
            }
        }
        public static string Index1714 {
            get {
                return ResourceManager.GetString("Index1714", resourceCulture);
            }
        }
        public static string Index1715 {
            get {
                return ResourceManager.GetString("Index1715", resourceCulture);
            }
        }
        public static string Index1716 {
            get {
                return ResourceManager.GetString("Index1716", resourceCulture);
            }
        }
        public static string Index1717 {
            get {
                return ResourceManager.GetString("Index1717", resourceCulture);
            }
        }
        public static string Index1718 {
            get {
                return ResourceManager.GetString("Index1718", resourceCulture);
            }
        }
        public static string Index1719 {
            get {
                return ResourceManager.GetString("Index1719", resourceCulture);
            }
        }
        public static string Index1720 {
            get {
                return ResourceManager.GetString("Index1720", resourceCulture);
            }
        }
        public static string Index1721 {
            get {
                return ResourceManager.GetString("Index1721", resourceCulture);
            }
        }
        public static string Index1722 {
            get {
                return ResourceManager.GetString("Index1722", resourceCulture);
            }
        }
        public static string Index1723 {
            get {
                return ResourceManager.GetString("Index1723", resourceCulture);
            }
        }
        public static string Index1724 {
            get {
                return ResourceManager.GetString("Index1724", resourceCulture);
            }
        }
        public static string Index1725 {
            get {
                return ResourceManager.GetString("Index1725", resourceCulture);
            }
        }
        public static string Index1726 {
            get {
                return ResourceManager.GetString("Index1726", resourceCulture);
            }
        }
        public static string Index1727 {
            get {
                return ResourceManager.GetString("Index1727", resourceCulture);
            }
        }
        public static string Index1728 {
            get {
                return ResourceManager.GetString("Index1728", resourceCulture);
            }
        }
        public static string Index1729 {
            get {
                return ResourceManager.GetString("Index1729", resourceCulture);
            }
        }
        public static string Index1730 {
            get {
                return ResourceManager.GetString("Index1730", resourceCulture);
            }
        }
        public static string Index1731 {
            get {
                return ResourceManager.GetString("Index1731", resourceCulture);
            }
        }
        public static string Index1732 {
            get {
                return ResourceManager.GetString("Index1732", resourceCulture);
            }
        }
        public static string Index1733 {
            get {
                return ResourceManager.GetString("Index1733", resourceCulture);
            }
        }
        public static string Index1734 {
            get {
                return ResourceManager.GetString("Index1734", resourceCulture);
            }
        }
        public static string Index1735 {
            get {
                return ResourceManager.GetString("Index1735", resourceCulture);
            }
        }
        public static string Index1736 {
            get {
                return ResourceManager.GetString("Index1736", resourceCulture);
            }
        }
        public static string Index1737 {
            get {
                return ResourceManager.GetString("Index1737", resourceCulture);
            }
        }
        public static string Index1738 {
            get {
                return ResourceManager.GetString("Index1738", resourceCulture);
            }
        }
        public static string Index1739 {
            get {
                return ResourceManager.GetString("Index1739", resourceCulture);
            }
        }
        public static string Index1740 {
            get {
                return ResourceManager.GetString("Index1740", resourceCulture);
            }
        }
        public static string Index1741 {
            get {
                return ResourceManager.GetString("Index1741", resourceCulture);
            }
        }
        public static string Index1742 {
            get {
                return ResourceManager.GetString("Index1742", resourceCulture);
            }
        }
        public static string Index1743 {
            get {
                return ResourceManager.GetString("Index1743", resourceCulture);
            }
        }
        public static string Index1744 {
            get {
                return ResourceManager.GetString("Index1744", resourceCulture);
            }
        }
        public static string Index1750 {
            get {
                return ResourceManager.GetString("Index1750", resourceCulture);
            }
        }
        public static string Index1777 {
            get {
                return ResourceManager.GetString("Index1777", resourceCulture);
            }
        }
        public static string Index1786 {
            get {
                return ResourceManager.GetString("Index1786", resourceCulture);
            }
        }
        public static string Index1787 {
            get {
                return ResourceManager.GetString("Index1787", resourceCulture);
            }
        }
        public static string Index1788 {
            get {
                return ResourceManager.GetString("Index1788", resourceCulture);
            }
        }
        public static string Index1789 {
            get {
                return ResourceManager.GetString("Index1789", resourceCulture);
            }
        }
        public static string Index1790 {
            get {
                return ResourceManager.GetString("Index1790", resourceCulture);
            }
        }
        public static string Index1791 {
            get {
                return ResourceManager.GetString("Index1791", resourceCulture);
            }
        }
        public static string Index1792 {
            get {
                return ResourceManager.GetString("Index1792", resourceCulture);
            }
        }
        public static string Index1793 {
            get {
                return ResourceManager.GetString("Index1793", resourceCulture);
            }
        }
        public static string Index1794 {
            get {
                return ResourceManager.GetString("Index1794", resourceCulture);
            }
        }
        public static string Index1795 {
            get {
                return ResourceManager.GetString("Index1795", resourceCulture);
            }
        }
        public static string Index1796 {
            get {
                return ResourceManager.GetString("Index1796", resourceCulture);
            }
        }
        public static string Index1797 {
            get {
                return ResourceManager.GetString("Index1797", resourceCulture);
            }
        }
        public static string Index1798 {
            get {
                return ResourceManager.GetString("Index1798", resourceCulture);
            }
        }
        public static string Index1811 {
            get {
                return ResourceManager.GetString("Index1811", resourceCulture);
            }
        }
        public static string Index1812 {
            get {
                return ResourceManager.GetString("Index1812", resourceCulture);
            }
        }
        public static string Index1813 {
            get {
                return ResourceManager.GetString("Index1813", resourceCulture);
            }
        }
        public static string Index1814 {
            get {
                return ResourceManager.GetString("Index1814", resourceCulture);
            }
        }
        public static string Index1815 {
            get {
                return ResourceManager.GetString("Index1815", resourceCulture);
            }
        }
        public static string Index1817 {
            get {
                return ResourceManager.GetString("Index1817", resourceCulture);
            }
        }
        public static string Index1824 {
            get {
                return ResourceManager.GetString("Index1824", resourceCulture);
            }
        }
        public static string Index1835 {
            get {
                return ResourceManager.GetString("Index1835", resourceCulture);
            }
        }
        public static string Index1836 {
            get {
                return ResourceManager.GetString("Index1836", resourceCulture);
            }
        }
        public static string Index1837 {
            get {
                return ResourceManager.GetString("Index1837", resourceCulture);
            }
        }
        public static string Index1838 {
            get {
                return ResourceManager.GetString("Index1838", resourceCulture);
            }
        }
        public static string Index1843 {
            get {
                return ResourceManager.GetString("Index1843", resourceCulture);
            }
        }
        public static string Index1844 {
            get {
                return ResourceManager.GetString("Index1844", resourceCulture);
            }
        }
        public static string Index1845 {
            get {
                return ResourceManager.GetString("Index1845", resourceCulture);
            }
        }
        public static string Index1846 {
            get {
                return ResourceManager.GetString("Index1846", resourceCulture);
            }
        }
        public static string Index1847 {
            get {
                return ResourceManager.GetString("Index1847", resourceCulture);
            }
        }
        public static string Index1858 {
            get {
                return ResourceManager.GetString("Index1858", resourceCulture);
            }
        }
        public static string Index1864 {
            get {
                return ResourceManager.GetString("Index1864", resourceCulture);
            }
        }
        public static string Index1877 {
            get {
                return ResourceManager.GetString("Index1877", resourceCulture);
            }
        }
        public static string Index1882 {
            get {
                return ResourceManager.GetString("Index1882", resourceCulture);
            }
        }
        public static string Index1883 {
            get {
                return ResourceManager.GetString("Index1883", resourceCulture);
            }
        }
        public static string Index1884 {
            get {
                return ResourceManager.GetString("Index1884", resourceCulture);
            }
        }
        public static string Index1885 {
            get {
                return ResourceManager.GetString("Index1885", resourceCulture);
            }
        }
        public static string Index1886 {
            get {
                return ResourceManager.GetString("Index1886", resourceCulture);
            }
        }
        public static string Index1891 {
            get {
                return ResourceManager.GetString("Index1891", resourceCulture);
            }
        }
        public static string Index1892 {
            get {
                return ResourceManager.GetString("Index1892", resourceCulture);
            }
        }
        public static string Index1893 {
            get {
                return ResourceManager.GetString("Index1893", resourceCulture);
            }
        }
        public static string Index1894 {
            get {
                return ResourceManager.GetString("Index1894", resourceCulture);
            }
        }
        public static string Index1895 {
            get {
                return ResourceManager.GetString("Index1895", resourceCulture);
            }
        }
        public static string Index1896 {
            get {
                return ResourceManager.GetString("Index1896", resourceCulture);
            }
        }
        public static string Index1897 {
            get {
                return ResourceManager.GetString("Index1897", resourceCulture);
            }
        }
        public static string Index1898 {
            get {
                return ResourceManager.GetString("Index1898", resourceCulture);
            }
        }
        public static string Index1899 {
            get {
                return ResourceManager.GetString("Index1899", resourceCulture);
            }
        }
        public static string Index1900 {
            get {
                return ResourceManager.GetString("Index1900", resourceCulture);
            }
        }
        public static string Index1901 {
            get {
                return ResourceManager.GetString("Index1901", resourceCulture);
            }
        }
        public static string Index1908 {
            get {
                return ResourceManager.GetString("Index1908", resourceCulture);
            }
        }
        public static string Index1910 {
            get {
                return ResourceManager.GetString("Index1910", resourceCulture);
            }
        }
        public static string Index1911 {
            get {
                return ResourceManager.GetString("Index1911", resourceCulture);
            }
        }
        public static string Index1912 {
            get {
                return ResourceManager.GetString("Index1912", resourceCulture);
            }
        }
        public static string Index1913 {
            get {
                return ResourceManager.GetString("Index1913", resourceCulture);
            }
        }
        public static string Index1914 {
            get {
                return ResourceManager.GetString("Index1914", resourceCulture);
            }
        }
        public static string Index1916 {
            get {
                return ResourceManager.GetString("Index1916", resourceCulture);
            }
        }
        public static string Index1919 {
            get {
                return ResourceManager.GetString("Index1919", resourceCulture);
            }
        }
        public static string Index1921 {
            get {
                return ResourceManager.GetString("Index1921", resourceCulture);
            }
        }
        public static string Index1922 {
            get {
                return ResourceManager.GetString("Index1922", resourceCulture);
            }
        }
        public static string Index1926 {
            get {
                return ResourceManager.GetString("Index1926", resourceCulture);
            }
        }
        public static string Index1927 {
            get {
                return ResourceManager.GetString("Index1927", resourceCulture);
            }
        }
        public static string Index1930 {
            get {
                return ResourceManager.GetString("Index1930", resourceCulture);
            }
        }
        public static string Index1931 {
            get {
                return ResourceManager.GetString("Index1931", resourceCulture);
            }
        }
        public static string Index1936 {
            get {
                return ResourceManager.GetString("Index1936", resourceCulture);
            }
        }
        public static string Index1937 {
            get {
                return ResourceManager.GetString("Index1937", resourceCulture);
            }
        }
        public static string Index1953 {
            get {
                return ResourceManager.GetString("Index1953", resourceCulture);
            }
        }
        public static string Index1961 {
            get {
                return ResourceManager.GetString("Index1961", resourceCulture);
            }
        }
        public static string Index1970 {
            get {
                return ResourceManager.GetString("Index1970", resourceCulture);
            }
        }
        public static string Index1971 {
            get {
                return ResourceManager.GetString("Index1971", resourceCulture);
            }
        }
        public static string Index1972 {
            get {
                return ResourceManager.GetString("Index1972", resourceCulture);
            }
        }
        public static string Index1973 {
            get {
                return ResourceManager.GetString("Index1973", resourceCulture);
            }
        }
        public static string Index1974 {
            get {
                return ResourceManager.GetString("Index1974", resourceCulture);
            }
        }
        public static string Index1975 {
            get {
                return ResourceManager.GetString("Index1975", resourceCulture);
            }
        }
        public static string Index2003 {
            get {
                return ResourceManager.GetString("Index2003", resourceCulture);
            }
        }
        public static string Index2004 {
            get {
                return ResourceManager.GetString("Index2004", resourceCulture);
            }
        }
        public static string Index2005 {
            get {
                return ResourceManager.GetString("Index2005", resourceCulture);
            }
        }
        public static string Index2024 {
            get {
                return ResourceManager.GetString("Index2024", resourceCulture);
            }
        }
        public static string Index2025 {
            get {
                return ResourceManager.GetString("Index2025", resourceCulture);
            }
        }
        public static string Index2026 {
            get {
                return ResourceManager.GetString("Index2026", resourceCulture);
            }
        }
        public static string Index2027 {
            get {
                return ResourceManager.GetString("Index2027", resourceCulture);
            }
        }
        public static string Index2028 {
            get {
                return ResourceManager.GetString("Index2028", resourceCulture);
            }
        }
        public static string Index2029 {
            get {
                return ResourceManager.GetString("Index2029", resourceCulture);
            }
        }
        public static string Index2030 {
            get {
                return ResourceManager.GetString("Index2030", resourceCulture);
            }
        }
        public static string Index2031 {
            get {
                return ResourceManager.GetString("Index2031", resourceCulture);
            }
        }
        public static string Index2032 {
            get {
                return ResourceManager.GetString("Index2032", resourceCulture);
            }
        }
        public static string Index2033 {
            get {
                return ResourceManager.GetString("Index2033", resourceCulture);
            }
        }
        public static string Index2034 {
            get {
                return ResourceManager.GetString("Index2034", resourceCulture);
            }
        }
        public static string Index2035 {
            get {
                return ResourceManager.GetString("Index2035", resourceCulture);
            }
        }
        public static string Index2036 {
            get {
                return ResourceManager.GetString("Index2036", resourceCulture);
            }
        }
        public static string Index2037 {
            get {
                return ResourceManager.GetString("Index2037", resourceCulture);
            }
        }
        public static string Index2038 {
            get {
                return ResourceManager.GetString("Index2038", resourceCulture);
            }
        }
        public static string Index2039 {
            get {
                return ResourceManager.GetString("Index2039", resourceCulture);
            }
        }
        public static string Index2040 {
            get {
                return ResourceManager.GetString("Index2040", resourceCulture);
            }
        }
        public static string Index2041 {
            get {
                return ResourceManager.GetString("Index2041", resourceCulture);
            }
        }
        public static string Index2048 {
            get {
                return ResourceManager.GetString("Index2048", resourceCulture);
            }
        }
        public static string Index2061 {
            get {
                return ResourceManager.GetString("Index2061", resourceCulture);
            }
        }
        public static string Index2063 {
            get {
                return ResourceManager.GetString("Index2063", resourceCulture);
            }
        }
        public static string Index2064 {
            get {
                return ResourceManager.GetString("Index2064", resourceCulture);
            }
        }
        public static string Index2080 {
            get {
                return ResourceManager.GetString("Index2080", resourceCulture);
            }
        }
        public static string Index2081 {
            get {
                return ResourceManager.GetString("Index2081", resourceCulture);
            }
        }
        public static string Index2082 {
            get {
                return ResourceManager.GetString("Index2082", resourceCulture);
            }
        }
        public static string Index2083 {
            get {
                return ResourceManager.GetString("Index2083", resourceCulture);
            }
        }
        public static string Index2084 {
            get {
                return ResourceManager.GetString("Index2084", resourceCulture);
            }
        }
        public static string Index2085 {
            get {
                return ResourceManager.GetString("Index2085", resourceCulture);
            }
        }
        public static string Index2086 {
            get {
                return ResourceManager.GetString("Index2086", resourceCulture);
            }
        }
        public static string Index2087 {
            get {
                return ResourceManager.GetString("Index2087", resourceCulture);
            }
        }
        public static string Index2088 {
            get {
                return ResourceManager.GetString("Index2088", resourceCulture);
            }
        }
        public static string Index2089 {
            get {
                return ResourceManager.GetString("Index2089", resourceCulture);
            }
        }
        public static string Index2090 {
            get {
                return ResourceManager.GetString("Index2090", resourceCulture);
            }
        }
        public static string Index2091 {
            get {
                return ResourceManager.GetString("Index2091", resourceCulture);
            }
        }
        public static string Index2106 {
            get {
                return ResourceManager.GetString("Index2106", resourceCulture);
            }
        }
        public static string Index2107 {
            get {
                return ResourceManager.GetString("Index2107", resourceCulture);
            }
        }
        public static string Index2108 {
            get {
                return ResourceManager.GetString("Index2108", resourceCulture);
            }
        }
        public static string Index2109 {
            get {
                return ResourceManager.GetString("Index2109", resourceCulture);
            }
        }
        public static string Index2112 {
            get {
                return ResourceManager.GetString("Index2112", resourceCulture);
            }
        }
        public static string Index2113 {
            get {
                return ResourceManager.GetString("Index2113", resourceCulture);
            }
        }
        public static string Index2120 {
            get {
                return ResourceManager.GetString("Index2120", resourceCulture);
            }
        }
        public static string Index2131 {
            get {
                return ResourceManager.GetString("Index2131", resourceCulture);
            }
        }
        public static string Index2132 {
            get {
                return ResourceManager.GetString("Index2132", resourceCulture);
            }
        }
        public static string Index2133 {
            get {
                return ResourceManager.GetString("Index2133", resourceCulture);
            }
        }
        public static string Index2137 {
            get {
                return ResourceManager.GetString("Index2137", resourceCulture);
            }
        }
        public static string Index2141 {
            get {
                return ResourceManager.GetString("Index2141", resourceCulture);
            }
        }
        public static string Index2143 {
            get {
                return ResourceManager.GetString("Index2143", resourceCulture);
            }
        }
        public static string Index2146 {
            get {
                return ResourceManager.GetString("Index2146", resourceCulture);
            }
        }
        public static string Index2151 {
            get {
                return ResourceManager.GetString("Index2151", resourceCulture);
            }
        }
        public static string Index2152 {
            get {
                return ResourceManager.GetString("Index2152", resourceCulture);
            }
        }
        public static string Index2153 {
            get {
                return ResourceManager.GetString("Index2153", resourceCulture);
            }
        }
        public static string Index2160 {
            get {
                return ResourceManager.GetString("Index2160", resourceCulture);
            }
        }
        public static string Index2178 {
            get {
                return ResourceManager.GetString("Index2178", resourceCulture);
            }
        }
        public static string Index2180 {
            get {
                return ResourceManager.GetString("Index2180", resourceCulture);
            }
        }
        public static string Index2189 {
            get {
                return ResourceManager.GetString("Index2189", resourceCulture);
            }
        }
        public static string Index2190 {
            get {
                return ResourceManager.GetString("Index2190", resourceCulture);
            }
        }
        public static string Index2191 {
            get {
                return ResourceManager.GetString("Index2191", resourceCulture);
            }
        }
        public static string Index2192 {
            get {
                return ResourceManager.GetString("Index2192", resourceCulture);
            }
        }
        public static string Index2196 {
            get {
                return ResourceManager.GetString("Index2196", resourceCulture);
            }
        }
        public static string Index2197 {
            get {
                return ResourceManager.GetString("Index2197", resourceCulture);
            }
        }
        public static string Index2198 {
            get {
                return ResourceManager.GetString("Index2198", resourceCulture);
            }
        }
        public static string Index2199 {
            get {
                return ResourceManager.GetString("Index2199", resourceCulture);
            }
        }
        public static string Index2201 {
            get {
                return ResourceManager.GetString("Index2201", resourceCulture);
            }
        }
        public static string Index2202 {
            get {
                return ResourceManager.GetString("Index2202", resourceCulture);
            }
        }
        public static string Index2203 {
            get {
                return ResourceManager.GetString("Index2203", resourceCulture);
            }
        }
        public static string Index2205 {
            get {
                return ResourceManager.GetString("Index2205", resourceCulture);
            }
        }
        public static string Index2207 {
            get {
                return ResourceManager.GetString("Index2207", resourceCulture);
            }
        }
        public static string Index2208 {
            get {
                return ResourceManager.GetString("Index2208", resourceCulture);
            }
        }
        public static string Index2215 {
            get {
                return ResourceManager.GetString("Index2215", resourceCulture);
            }
        }
        public static string Index2216 {
            get {
                return ResourceManager.GetString("Index2216", resourceCulture);
            }
        }
        public static string Index2217 {
            get {
                return ResourceManager.GetString("Index2217", resourceCulture);
            }
        }
        public static string Index2218 {
            get {
                return ResourceManager.GetString("Index2218", resourceCulture);
            }
        }
        public static string Index2228 {
            get {
                return ResourceManager.GetString("Index2228", resourceCulture);
            }
        }
        public static string Index2229 {
            get {
                return ResourceManager.GetString("Index2229", resourceCulture);
            }
        }
        public static string Index2234 {
            get {
                return ResourceManager.GetString("Index2234", resourceCulture);
            }
        }
        public static string Index2235 {
            get {
                return ResourceManager.GetString("Index2235", resourceCulture);
            }
        }
        public static string Index2236 {
            get {
                return ResourceManager.GetString("Index2236", resourceCulture);
            }
        }
        public static string Index2238 {
            get {
                return ResourceManager.GetString("Index2238", resourceCulture);
            }
        }
        public static string Index2239 {
            get {
                return ResourceManager.GetString("Index2239", resourceCulture);
            }
        }
        public static string Index2243 {
            get {
                return ResourceManager.GetString("Index2243", resourceCulture);
            }
        }
        public static string Index2247 {
            get {
                return ResourceManager.GetString("Index2247", resourceCulture);
            }
        }
        public static string Index2252 {
            get {
                return ResourceManager.GetString("Index2252", resourceCulture);
            }
        }
        public static string Index2261 {
            get {
                return ResourceManager.GetString("Index2261", resourceCulture);
            }
        }
        public static string Index2262 {
            get {
                return ResourceManager.GetString("Index2262", resourceCulture);
            }
        }
        public static string Index2266 {
            get {
                return ResourceManager.GetString("Index2266", resourceCulture);
            }
        }
        public static string Index2267 {
            get {
                return ResourceManager.GetString("Index2267", resourceCulture);
            }
        }
        public static string Index2268 {
            get {
                return ResourceManager.GetString("Index2268", resourceCulture);
            }
        }
        public static string Index2270 {
            get {
                return ResourceManager.GetString("Index2270", resourceCulture);
            }
        }
        public static string Index2271 {
            get {
                return ResourceManager.GetString("Index2271", resourceCulture);
            }
        }
        public static string Index2279 {
            get {
                return ResourceManager.GetString("Index2279", resourceCulture);
            }
        }
        public static string Index2282 {
            get {
                return ResourceManager.GetString("Index2282", resourceCulture);
            }
        }
        public static string Index2283 {
            get {
                return ResourceManager.GetString("Index2283", resourceCulture);
            }
        }
        public static string Index2286 {
            get {
                return ResourceManager.GetString("Index2286", resourceCulture);
            }
        }
        public static string Index2287 {
            get {
                return ResourceManager.GetString("Index2287", resourceCulture);
            }
        }
        public static string Index2288 {
            get {
                return ResourceManager.GetString("Index2288", resourceCulture);
            }
        }
        public static string Index2294 {
            get {
                return ResourceManager.GetString("Index2294", resourceCulture);
            }
        }
        public static string Index2295 {
            get {
                return ResourceManager.GetString("Index2295", resourceCulture);
            }
        }
        public static string Index2296 {
            get {
                return ResourceManager.GetString("Index2296", resourceCulture);
            }
        }
        public static string Index2298 {
            get {
                return ResourceManager.GetString("Index2298", resourceCulture);
            }
        }
        public static string Index2299 {
            get {
                return ResourceManager.GetString("Index2299", resourceCulture);
            }
        }
        public static string Index2304 {
            get {
                return ResourceManager.GetString("Index2304", resourceCulture);
            }
        }
        public static string Index2307 {
            get {
                return ResourceManager.GetString("Index2307", resourceCulture);
            }
        }
        public static string Index2310 {
            get {
                return ResourceManager.GetString("Index2310", resourceCulture);
            }
        }
        public static string Index2321 {
            get {
                return ResourceManager.GetString("Index2321", resourceCulture);
            }
        }
        public static string Index2323 {
            get {
                return ResourceManager.GetString("Index2323", resourceCulture);
            }
        }
        public static string Index2334 {
            get {
                return ResourceManager.GetString("Index2334", resourceCulture);
            }
        }
        public static string Index2347 {
            get {
                return ResourceManager.GetString("Index2347", resourceCulture);
            }
        }
        public static string Index2348 {
            get {
                return ResourceManager.GetString("Index2348", resourceCulture);
            }
        }
        public static string Index2349 {
            get {
                return ResourceManager.GetString("Index2349", resourceCulture);
            }
        }
        public static string Index2350 {
            get {
                return ResourceManager.GetString("Index2350", resourceCulture);
            }
        }
        public static string Index2353 {
            get {
                return ResourceManager.GetString("Index2353", resourceCulture);
            }
        }
        public static string Index2354 {
            get {
                return ResourceManager.GetString("Index2354", resourceCulture);
            }
        }
        public static string Index2355 {
            get {
                return ResourceManager.GetString("Index2355", resourceCulture);
            }
        }
        public static string Index2356 {
            get {
                return ResourceManager.GetString("Index2356", resourceCulture);
            }
        }
        public static string Index2357 {
            get {
                return ResourceManager.GetString("Index2357", resourceCulture);
            }
        }
        public static string Index2358 {
            get {
                return ResourceManager.GetString("Index2358", resourceCulture);
            }
        }
        public static string Index2360 {
            get {
                return ResourceManager.GetString("Index2360", resourceCulture);
            }
        }
        public static string Index2361 {
            get {
                return ResourceManager.GetString("Index2361", resourceCulture);
            }
        }
        public static string Index2368 {
            get {
                return ResourceManager.GetString("Index2368", resourceCulture);
            }
        }
        public static string Index2369 {
            get {
                return ResourceManager.GetString("Index2369", resourceCulture);
            }
        }
        public static string Index2370 {
            get {
                return ResourceManager.GetString("Index2370", resourceCulture);
            }
        }
        public static string Index2371 {
            get {
                return ResourceManager.GetString("Index2371", resourceCulture);
            }
        }
        public static string Index2373 {
            get {
                return ResourceManager.GetString("Index2373", resourceCulture);
            }
        }
        public static string Index2374 {
            get {
                return ResourceManager.GetString("Index2374", resourceCulture);
            }
        }
        public static string Index2377 {
            get {
                return ResourceManager.GetString("Index2377", resourceCulture);
            }
        }
        public static string Index2378 {
            get {
                return ResourceManager.GetString("Index2378", resourceCulture);
            }
        }
        public static string Index2379 {
            get {
                return ResourceManager.GetString("Index2379", resourceCulture);
            }
        }
        public static string Index2380 {
            get {
                return ResourceManager.GetString("Index2380", resourceCulture);
            }
        }
        public static string Index2381 {
            get {
                return ResourceManager.GetString("Index2381", resourceCulture);
            }
        }
        public static string Index2383 {
            get {
                return ResourceManager.GetString("Index2383", resourceCulture);
            }
        }
        public static string Index2385 {
            get {
                return ResourceManager.GetString("Index2385", resourceCulture);
            }
        }
        public static string Index2386 {
            get {
                return ResourceManager.GetString("Index2386", resourceCulture);
            }
        }
        public static string Index2387 {
            get {
                return ResourceManager.GetString("Index2387", resourceCulture);
            }
        }
        public static string Index2388 {
            get {
                return ResourceManager.GetString("Index2388", resourceCulture);
            }
        }
        public static string Index2389 {
            get {
                return ResourceManager.GetString("Index2389", resourceCulture);
            }
        }
        public static string Index2390 {
            get {
                return ResourceManager.GetString("Index2390", resourceCulture);
            }
        }
        public static string Index2391 {
            get {
                return ResourceManager.GetString("Index2391", resourceCulture);
            }
        }
        public static string Index2393 {
            get {
                return ResourceManager.GetString("Index2393", resourceCulture);
            }
        }
        public static string Index2394 {
            get {
                return ResourceManager.GetString("Index2394", resourceCulture);
            }
        }
        public static string Index2395 {
            get {
                return ResourceManager.GetString("Index2395", resourceCulture);
            }
        }
        public static string Index2396 {
            get {
                return ResourceManager.GetString("Index2396", resourceCulture);
            }
        }
        public static string Index2397 {
            get {
                return ResourceManager.GetString("Index2397", resourceCulture);
            }
        }
        public static string Index2398 {
            get {
                return ResourceManager.GetString("Index2398", resourceCulture);
            }
        }
        public static string Index2399 {
            get {
                return ResourceManager.GetString("Index2399", resourceCulture);
            }
        }
        public static string Index2400 {
            get {
                return ResourceManager.GetString("Index2400", resourceCulture);
            }
        }
        public static string Index2402 {
            get {
                return ResourceManager.GetString("Index2402", resourceCulture);
            }
        }
        public static string Index2413 {
            get {
                return ResourceManager.GetString("Index2413", resourceCulture);
            }
        }
        public static string Index2414 {
            get {
                return ResourceManager.GetString("Index2414", resourceCulture);
            }
        }
        public static string Index2415 {
            get {
                return ResourceManager.GetString("Index2415", resourceCulture);
            }
        }
        public static string Index2416 {
            get {
                return ResourceManager.GetString("Index2416", resourceCulture);
            }
        }
        public static string Index2417 {
            get {
                return ResourceManager.GetString("Index2417", resourceCulture);
            }
        }
        public static string Index2419 {
            get {
                return ResourceManager.GetString("Index2419", resourceCulture);
            }
        }
        public static string Index2420 {
            get {
                return ResourceManager.GetString("Index2420", resourceCulture);
            }
        }
        public static string Index2421 {
            get {
                return ResourceManager.GetString("Index2421", resourceCulture);
            }
        }
        public static string Index2422 {
            get {
                return ResourceManager.GetString("Index2422", resourceCulture);
            }
        }
        public static string Index2427 {
            get {
                return ResourceManager.GetString("Index2427", resourceCulture);
            }
        }
        public static string Index2428 {
            get {
                return ResourceManager.GetString("Index2428", resourceCulture);
            }
        }
        public static string Index2429 {
            get {
                return ResourceManager.GetString("Index2429", resourceCulture);
            }
        }
        public static string Index2430 {
            get {
                return ResourceManager.GetString("Index2430", resourceCulture);
            }
        }
        public static string Index2431 {
            get {
                return ResourceManager.GetString("Index2431", resourceCulture);
            }
        }
        public static string Index2432 {
            get {
                return ResourceManager.GetString("Index2432", resourceCulture);
            }
        }
        public static string Index2433 {
            get {
                return ResourceManager.GetString("Index2433", resourceCulture);
            }
        }
        public static string Index2434 {
            get {
                return ResourceManager.GetString("Index2434", resourceCulture);
            }
        }
        public static string Index2435 {
            get {
                return ResourceManager.GetString("Index2435", resourceCulture);
            }
        }
        public static string Index2436 {
            get {
                return ResourceManager.GetString("Index2436", resourceCulture);
            }
        }
        public static string Index2465 {
            get {
                return ResourceManager.GetString("Index2465", resourceCulture);
            }
        }
        public static string Index2468 {
            get {
                return ResourceManager.GetString("Index2468", resourceCulture);
            }
        }
        public static string Index2470 {
            get {
                return ResourceManager.GetString("Index2470", resourceCulture);
            }
        }
        public static string Index2471 {
            get {
                return ResourceManager.GetString("Index2471", resourceCulture);
            }
        }
        public static string Index2478 {
            get {
                return ResourceManager.GetString("Index2478", resourceCulture);
            }
        }
        public static string Index2481 {
            get {
                return ResourceManager.GetString("Index2481", resourceCulture);
            }
        }
        public static string Index2482 {
            get {
                return ResourceManager.GetString("Index2482", resourceCulture);
            }
        }
        public static string Index2483 {
            get {
                return ResourceManager.GetString("Index2483", resourceCulture);
            }
        }
        public static string Index2485 {
            get {
                return ResourceManager.GetString("Index2485", resourceCulture);
            }
        }
        public static string Index2487 {
            get {
                return ResourceManager.GetString("Index2487", resourceCulture);
            }
        }
        public static string Index2488 {
            get {
                return ResourceManager.GetString("Index2488", resourceCulture);
            }
        }
        public static string Index2489 {
            get {
                return ResourceManager.GetString("Index2489", resourceCulture);
            }
        }
        public static string Index2490 {
            get {
                return ResourceManager.GetString("Index2490", resourceCulture);
            }
        }
        public static string Index2491 {
            get {
                return ResourceManager.GetString("Index2491", resourceCulture);
            }
        }
        public static string Index2492 {
            get {
                return ResourceManager.GetString("Index2492", resourceCulture);
            }
        }
        public static string Index2493 {
            get {
                return ResourceManager.GetString("Index2493", resourceCulture);
            }
        }
        public static string Index2501 {
            get {
                return ResourceManager.GetString("Index2501", resourceCulture);
            }
        }
        public static string Index2504 {
            get {
                return ResourceManager.GetString("Index2504", resourceCulture);
            }
        }
        public static string Index2505 {
            get {
                return ResourceManager.GetString("Index2505", resourceCulture);
            }
        }
        public static string Index2508 {
            get {
                return ResourceManager.GetString("Index2508", resourceCulture);
            }
        }
        public static string Index2509 {
            get {
                return ResourceManager.GetString("Index2509", resourceCulture);
            }
        }
        public static string Index2512 {
            get {
                return ResourceManager.GetString("Index2512", resourceCulture);
            }
        }
        public static string Index2570 {
            get {
                return ResourceManager.GetString("Index2570", resourceCulture);
            }
        }
        public static string Index2571 {
            get {
                return ResourceManager.GetString("Index2571", resourceCulture);
            }
        }
        public static string Index2572 {
            get {
                return ResourceManager.GetString("Index2572", resourceCulture);
            }
        }
        public static string Index2573 {
            get {
                return ResourceManager.GetString("Index2573", resourceCulture);
            }
        }
        public static string Index2574 {
            get {
                return ResourceManager.GetString("Index2574", resourceCulture);
            }
        }
        public static string Index2575 {
            get {
                return ResourceManager.GetString("Index2575", resourceCulture);
            }
        }
        public static string Index2576 {
            get {
                return ResourceManager.GetString("Index2576", resourceCulture);
            }
        }
        public static string Index2577 {
            get {
                return ResourceManager.GetString("Index2577", resourceCulture);
            }
        }
        public static string Index2578 {
            get {
                return ResourceManager.GetString("Index2578", resourceCulture);
            }
        }
        public static string Index2579 {
            get {
                return ResourceManager.GetString("Index2579", resourceCulture);
            }
        }
        public static string Index2584 {
            get {
                return ResourceManager.GetString("Index2584", resourceCulture);
            }
        }
        public static string Index2585 {
            get {
                return ResourceManager.GetString("Index2585", resourceCulture);
            }
        }
        public static string Index2587 {
            get {
                return ResourceManager.GetString("Index2587", resourceCulture);
            }
        }
        public static string Index2588 {
            get {
                return ResourceManager.GetString("Index2588", resourceCulture);
            }
        }
        public static string Index2589 {
            get {
                return ResourceManager.GetString("Index2589", resourceCulture);
            }
        }
        public static string Index2591 {
            get {
                return ResourceManager.GetString("Index2591", resourceCulture);
            }
        }
        public static string Index2592 {
            get {
                return ResourceManager.GetString("Index2592", resourceCulture);
            }
        }
        public static string Index2593 {
            get {
                return ResourceManager.GetString("Index2593", resourceCulture);
            }
        }
        public static string Index2595 {
            get {
                return ResourceManager.GetString("Index2595", resourceCulture);
            }
        }
        public static string Index2596 {
            get {
                return ResourceManager.GetString("Index2596", resourceCulture);
            }
        }
        public static string Index2597 {
            get {
                return ResourceManager.GetString("Index2597", resourceCulture);
            }
        }
        public static string Index2599 {
            get {
                return ResourceManager.GetString("Index2599", resourceCulture);
            }
        }
        public static string Index2600 {
            get {
                return ResourceManager.GetString("Index2600", resourceCulture);
            }
        }
        public static string Index2601 {
            get {
                return ResourceManager.GetString("Index2601", resourceCulture);
            }
        }
        public static string Index2602 {
            get {
                return ResourceManager.GetString("Index2602", resourceCulture);
            }
        }
        public static string Index2604 {
            get {
                return ResourceManager.GetString("Index2604", resourceCulture);
            }
        }
        public static string Index2606 {
            get {
                return ResourceManager.GetString("Index2606", resourceCulture);
            }
        }
        public static string Index2608 {
            get {
                return ResourceManager.GetString("Index2608", resourceCulture);
            }
        }
        public static string Index2610 {
            get {
                return ResourceManager.GetString("Index2610", resourceCulture);
            }
        }
        public static string Index2611 {
            get {
                return ResourceManager.GetString("Index2611", resourceCulture);
            }
        }
        public static string Index2613 {
            get {
                return ResourceManager.GetString("Index2613", resourceCulture);
            }
        }
        public static string Index2614 {
            get {
                return ResourceManager.GetString("Index2614", resourceCulture);
            }
        }
        public static string Index2616 {
            get {
                return ResourceManager.GetString("Index2616", resourceCulture);
            }
        }
        public static string Index2617 {
            get {
                return ResourceManager.GetString("Index2617", resourceCulture);
            }
        }
        public static string Index2618 {
            get {
                return ResourceManager.GetString("Index2618", resourceCulture);
            }
        }
        public static string Index2620 {
            get {
                return ResourceManager.GetString("Index2620", resourceCulture);
            }
        }
        public static string Index2672 {
            get {
                return ResourceManager.GetString("Index2672", resourceCulture);
            }
        }
        public static string Index2673 {
            get {
                return ResourceManager.GetString("Index2673", resourceCulture);
            }
        }
        public static string Index2674 {
            get {
                return ResourceManager.GetString("Index2674", resourceCulture);
            }
        }
        public static string Index2675 {
            get {
                return ResourceManager.GetString("Index2675", resourceCulture);
            }
        }
        public static string Index2676 {
            get {
                return ResourceManager.GetString("Index2676", resourceCulture);
            }
        }
        public static string Index2677 {
            get {
                return ResourceManager.GetString("Index2677", resourceCulture);
            }
        }
        public static string Index2678 {
            get {
                return ResourceManager.GetString("Index2678", resourceCulture);
            }
        }
        public static string Index2679 {
            get {
                return ResourceManager.GetString("Index2679", resourceCulture);
            }
        }
        public static string Index2680 {
            get {
                return ResourceManager.GetString("Index2680", resourceCulture);
            }
        }
        public static string Index2681 {
            get {
                return ResourceManager.GetString("Index2681", resourceCulture);
            }
        }
        public static string Index2682 {
            get {
                return ResourceManager.GetString("Index2682", resourceCulture);
            }
        }
        public static string Index2683 {
            get {
                return ResourceManager.GetString("Index2683", resourceCulture);
            }
        }
        public static string Index2684 {
            get {
                return ResourceManager.GetString("Index2684", resourceCulture);
            }
        }
        public static string Index2685 {
            get {
                return ResourceManager.GetString("Index2685", resourceCulture);
            }
        }
        public static string Index2686 {
            get {
                return ResourceManager.GetString("Index2686", resourceCulture);
            }
        }
        public static string Index2687 {
            get {
                return ResourceManager.GetString("Index2687", resourceCulture);
            }
        }
        public static string Index2688 {
            get {
                return ResourceManager.GetString("Index2688", resourceCulture);
            }
        }
        public static string Index2689 {
            get {
                return ResourceManager.GetString("Index2689", resourceCulture);
            }
        }
        public static string Index2691 {
            get {
                return ResourceManager.GetString("Index2691", resourceCulture);
            }
        }
        public static string Index2692 {
            get {
                return ResourceManager.GetString("Index2692", resourceCulture);
            }
        }
        public static string Index2701 {
            get {
                return ResourceManager.GetString("Index2701", resourceCulture);
            }
        }
        public static string Index2706 {
            get {
                return ResourceManager.GetString("Index2706", resourceCulture);
            }
        }
        public static string Index2709 {
            get {
                return ResourceManager.GetString("Index2709", resourceCulture);
            }
        }
        public static string Index2710 {
            get {
                return ResourceManager.GetString("Index2710", resourceCulture);
            }
        }
        public static string Index2711 {
            get {
                return ResourceManager.GetString("Index2711", resourceCulture);
            }
        }
        public static string Index2712 {
            get {
                return ResourceManager.GetString("Index2712", resourceCulture);
            }
        }
        public static string Index2713 {
            get {
                return ResourceManager.GetString("Index2713", resourceCulture);
            }
        }
        public static string Index2714 {
            get {
                return ResourceManager.GetString("Index2714", resourceCulture);
            }
        }
        public static string Index2715 {
            get {
                return ResourceManager.GetString("Index2715", resourceCulture);
            }
        }
        public static string Index2722 {
            get {
                return ResourceManager.GetString("Index2722", resourceCulture);
            }
        }
        public static string Index2805 {
            get {
                return ResourceManager.GetString("Index2805", resourceCulture);
            }
        }
        public static string Index2814 {
            get {
                return ResourceManager.GetString("Index2814", resourceCulture);
            }
        }
        public static string Index2815 {
            get {
                return ResourceManager.GetString("Index2815", resourceCulture);
            }
        }
        public static string Index2823 {
            get {
                return ResourceManager.GetString("Index2823", resourceCulture);
            }
        }
        public static string Index2830 {
            get {
                return ResourceManager.GetString("Index2830", resourceCulture);
            }
        }
        public static string Index2831 {
            get {
                return ResourceManager.GetString("Index2831", resourceCulture);
            }
        }
        public static string Index2832 {
            get {
                return ResourceManager.GetString("Index2832", resourceCulture);
            }
        }
        public static string Index2833 {
            get {
                return ResourceManager.GetString("Index2833", resourceCulture);
            }
        }
        public static string Index2840 {
            get {
                return ResourceManager.GetString("Index2840", resourceCulture);
            }
        }
        public static string Index2841 {
            get {
                return ResourceManager.GetString("Index2841", resourceCulture);
            }
        }
        public static string Index2846 {
            get {
                return ResourceManager.GetString("Index2846", resourceCulture);
            }
        }
        public static string Index2850 {
            get {
                return ResourceManager.GetString("Index2850", resourceCulture);
            }
        }
        public static string Index2851 {
            get {
                return ResourceManager.GetString("Index2851", resourceCulture);
            }
        }
        public static string Index2853 {
            get {
                return ResourceManager.GetString("Index2853", resourceCulture);
            }
        }
        public static string Index2854 {
            get {
                return ResourceManager.GetString("Index2854", resourceCulture);
            }
        }
        public static string Index2855 {
            get {
                return ResourceManager.GetString("Index2855", resourceCulture);
            }
        }
        public static string Index2857 {
            get {
                return ResourceManager.GetString("Index2857", resourceCulture);
            }
        }
        public static string Index2861 {
            get {
                return ResourceManager.GetString("Index2861", resourceCulture);
            }
        }
        public static string Index2862 {
            get {
                return ResourceManager.GetString("Index2862", resourceCulture);
            }
        }
        public static string Index2864 {
            get {
                return ResourceManager.GetString("Index2864", resourceCulture);
            }
        }
        public static string Index2865 {
            get {
                return ResourceManager.GetString("Index2865", resourceCulture);
            }
        }
        public static string Index2866 {
            get {
                return ResourceManager.GetString("Index2866", resourceCulture);
            }
        }
        public static string Index2868 {
            get {
                return ResourceManager.GetString("Index2868", resourceCulture);
            }
        }
        public static string Index2869 {
            get {
                return ResourceManager.GetString("Index2869", resourceCulture);
            }
        }
        public static string Index2870 {
            get {
                return ResourceManager.GetString("Index2870", resourceCulture);
            }
        }
        public static string Index2874 {
            get {
                return ResourceManager.GetString("Index2874", resourceCulture);
            }
        }
        public static string Index2875 {
            get {
                return ResourceManager.GetString("Index2875", resourceCulture);
            }
        }
        public static string Index2876 {
            get {
                return ResourceManager.GetString("Index2876", resourceCulture);
            }
        }
        public static string Index2878 {
            get {
                return ResourceManager.GetString("Index2878", resourceCulture);
            }
        }
        public static string Index2879 {
            get {
                return ResourceManager.GetString("Index2879", resourceCulture);
            }
        }
        public static string Index2882 {
            get {
                return ResourceManager.GetString("Index2882", resourceCulture);
            }
        }
        public static string Index2885 {
            get {
                return ResourceManager.GetString("Index2885", resourceCulture);
            }
        }
        public static string Index2904 {
            get {
                return ResourceManager.GetString("Index2904", resourceCulture);
            }
        }
        public static string Index2905 {
            get {
                return ResourceManager.GetString("Index2905", resourceCulture);
            }
        }
        public static string Index2906 {
            get {
                return ResourceManager.GetString("Index2906", resourceCulture);
            }
        }
        public static string Index2909 {
            get {
                return ResourceManager.GetString("Index2909", resourceCulture);
            }
        }
        public static string Index2910 {
            get {
                return ResourceManager.GetString("Index2910", resourceCulture);
            }
        }
        public static string Index2915 {
            get {
                return ResourceManager.GetString("Index2915", resourceCulture);
            }
        }
        public static string Index2917 {
            get {
                return ResourceManager.GetString("Index2917", resourceCulture);
            }
        }
        public static string Index2918 {
            get {
                return ResourceManager.GetString("Index2918", resourceCulture);
            }
        }
        public static string Index2919 {
            get {
                return ResourceManager.GetString("Index2919", resourceCulture);
            }
        }
        public static string Index2920 {
            get {
                return ResourceManager.GetString("Index2920", resourceCulture);
            }
        }
        public static string Index2921 {
            get {
                return ResourceManager.GetString("Index2921", resourceCulture);
            }
        }
        /// <summary>
        /// The only key in this list without the Index prefix. It is read through the same
        /// GetString lookup and follows the same rules for culture fallback, missing keys and
        /// non-string values as the Index properties above.
        /// </summary>
        public static string WSD_DEVICENAME {
            get {
                // Like the other getters, this returns null when no resource set holds
                // WSD_DEVICENAME. Code that formats or concatenates the result should therefore
                // allow for null rather than assume a non-empty string.
                return ResourceManager.GetString("WSD_DEVICENAME", resourceCulture);
            }
        }
    }
}
