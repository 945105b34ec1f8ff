namespace Nevron.Nov.Internal
{
		/// <summary>
		/// A map from a character code to the code of its mirror-image glyph, used when laying out
		/// right-to-left text. Keys and values are int code points, all within 0x28..0xff63.
		/// Characters not listed have no counterpart and are returned unchanged by GetMirror.
		/// </summary>
		internal class BidiMirrorMap : Nevron.Nov.DataStructures.NMap<int, int>
		{
				#region Fields

				/// <summary>
				/// Stays null until Instance is first read. After that it holds the map that
				/// Instance returns.
				/// </summary>
				static Nevron.Nov.Internal.BidiMirrorMap s_Instance;

				#endregion

				#region Constructor

				/// <summary>
				/// Fills the map with 362 entries, two for each mirrored pair. Each call builds a
				/// full new table. Callers that only read should use Instance, which keeps a single
				/// table.
				/// </summary>
				public BidiMirrorMap()
				{
						// Every value here is itself a key that maps back to the original, so
						// GetMirror(GetMirror(c)) returns c for each listed character. When adding
						// a character, add its counterpart's entry too. Entries run in ascending
						// key order, so the reverse entry may sit far away: 0x2215 maps to 0x29f5,
						// and the entry for 0x29f5 near the end maps it back.
						Add(0x28, 0x29); // LEFT PARENTHESIS
						Add(0x29, 0x28); // RIGHT PARENTHESIS
						// The pair skips the code point in between (0x3d), so counterparts are not
						// always key + 1. 0x3c maps to 0x3e, which is key + 2. The square and
						// curly brackets and their fullwidth forms at 0xff1c, 0xff3b and 0xff5b
						// follow the same pattern.
						Add(0x3c, 0x3e); // LESS-THAN SIGN
						Add(0x3e, 0x3c); // GREATER-THAN SIGN
						Add(0x5b, 0x5d); // LEFT SQUARE BRACKET
						Add(0x5d, 0x5b); // RIGHT SQUARE BRACKET
						Add(0x7b, 0x7d); // LEFT CURLY BRACKET
						Add(0x7d, 0x7b); // RIGHT CURLY BRACKET
						// The two guillemets are 0x10 apart, from 0xab to 0xbb, not adjacent.
						Add(0xab, 0xbb); // LEFT-POINTING DOUBLE ANGLE QUOTATION MARK
						Add(0xbb, 0xab); // RIGHT-POINTING DOUBLE ANGLE QUOTATION MARK
						Add(0xf3a, 0xf3b); // TIBETAN MARK GUG RTAGS GYON
						Add(0xf3b, 0xf3a); // TIBETAN MARK GUG RTAGS GYAS
						Add(0xf3c, 0xf3d); // TIBETAN MARK ANG KHANG GYON
						Add(0xf3d, 0xf3c); // TIBETAN MARK ANG KHANG GYAS
						Add(0x169b, 0x169c); // OGHAM FEATHER MARK
						Add(0x169c, 0x169b); // OGHAM REVERSED FEATHER MARK
						Add(0x2039, 0x203a); // SINGLE LEFT-POINTING ANGLE QUOTATION MARK
						Add(0x203a, 0x2039); // SINGLE RIGHT-POINTING ANGLE QUOTATION MARK
						Add(0x2045, 0x2046); // LEFT SQUARE BRACKET WITH QUILL
						Add(0x2046, 0x2045); // RIGHT SQUARE BRACKET WITH QUILL
						Add(0x207d, 0x207e); // SUPERSCRIPT LEFT PARENTHESIS
						Add(0x207e, 0x207d); // SUPERSCRIPT RIGHT PARENTHESIS
						Add(0x208d, 0x208e); // SUBSCRIPT LEFT PARENTHESIS
						Add(0x208e, 0x208d); // SUBSCRIPT RIGHT PARENTHESIS
						Add(0x2208, 0x220b); // ELEMENT OF
						Add(0x2209, 0x220c); // NOT AN ELEMENT OF
						Add(0x220a, 0x220d); // SMALL ELEMENT OF
						Add(0x220b, 0x2208); // CONTAINS AS MEMBER
						Add(0x220c, 0x2209); // DOES NOT CONTAIN AS MEMBER
						Add(0x220d, 0x220a); // SMALL CONTAINS AS MEMBER
						// The counterpart lies in a distant block, and the entry for 0x29f5 maps
						// it back. 0x2243/0x22cd and 0x2298/0x29b8 are paired the same way.
						Add(0x2215, 0x29f5); // DIVISION SLASH
						Add(0x223c, 0x223d); // TILDE OPERATOR
						Add(0x223d, 0x223c); // REVERSED TILDE
						Add(0x2243, 0x22cd); // ASYMPTOTICALLY EQUAL TO
						Add(0x2252, 0x2253); // APPROXIMATELY EQUAL TO OR THE IMAGE OF
						Add(0x2253, 0x2252); // IMAGE OF OR APPROXIMATELY EQUAL TO
						Add(0x2254, 0x2255); // COLON EQUALS
						Add(0x2255, 0x2254); // EQUALS COLON
						Add(0x2264, 0x2265); // LESS-THAN OR EQUAL TO
						Add(0x2265, 0x2264); // GREATER-THAN OR EQUAL TO
						Add(0x2266, 0x2267); // LESS-THAN OVER EQUAL TO
						Add(0x2267, 0x2266); // GREATER-THAN OVER EQUAL TO
						Add(0x2268, 0x2269); // [BEST FIT] LESS-THAN BUT NOT EQUAL TO
						Add(0x2269, 0x2268); // [BEST FIT] GREATER-THAN BUT NOT EQUAL TO
						Add(0x226a, 0x226b); // MUCH LESS-THAN
						Add(0x226b, 0x226a); // MUCH GREATER-THAN
						Add(0x226e, 0x226f); // [BEST FIT] NOT LESS-THAN
						Add(0x226f, 0x226e); // [BEST FIT] NOT GREATER-THAN
						Add(0x2270, 0x2271); // [BEST FIT] NEITHER LESS-THAN NOR EQUAL TO
						Add(0x2271, 0x2270); // [BEST FIT] NEITHER GREATER-THAN NOR EQUAL TO
						Add(0x2272, 0x2273); // [BEST FIT] LESS-THAN OR EQUIVALENT TO
						Add(0x2273, 0x2272); // [BEST FIT] GREATER-THAN OR EQUIVALENT TO
						Add(0x2274, 0x2275); // [BEST FIT] NEITHER LESS-THAN NOR EQUIVALENT TO
						Add(0x2275, 0x2274); // [BEST FIT] NEITHER GREATER-THAN NOR EQUIVALENT TO
						Add(0x2276, 0x2277); // [BEST FIT] LESS-THAN OR GREATER-THAN
						Add(0x2277, 0x2276); // [BEST FIT] GREATER-THAN OR LESS-THAN
						Add(0x2278, 0x2279); // [BEST FIT] NEITHER LESS-THAN NOR GREATER-THAN
						Add(0x2279, 0x2278); // [BEST FIT] NEITHER GREATER-THAN NOR LESS-THAN
						Add(0x227a, 0x227b); // [BEST FIT] PRECEDES
						Add(0x227b, 0x227a); // [BEST FIT] SUCCEEDS
						Add(0x227c, 0x227d); // [BEST FIT] PRECEDES OR EQUAL TO
						Add(0x227d, 0x227c); // [BEST FIT] SUCCEEDS OR EQUAL TO
						Add(0x227e, 0x227f); // [BEST FIT] PRECEDES OR EQUIVALENT TO
						Add(0x227f, 0x227e); // [BEST FIT] SUCCEEDS OR EQUIVALENT TO
						Add(0x2280, 0x2281); // [BEST FIT] DOES NOT PRECEDE
						Add(0x2281, 0x2280); // [BEST FIT] DOES NOT SUCCEED
						Add(0x2282, 0x2283); // [BEST FIT] SUBSET OF
						Add(0x2283, 0x2282); // [BEST FIT] SUPERSET OF
						Add(0x2284, 0x2285); // [BEST FIT] NOT A SUBSET OF
						Add(0x2285, 0x2284); // [BEST FIT] NOT A SUPERSET OF
						Add(0x2286, 0x2287); // SUBSET OF OR EQUAL TO
						Add(0x2287, 0x2286); // SUPERSET OF OR EQUAL TO
						Add(0x2288, 0x2289); // [BEST FIT] NEITHER A SUBSET OF NOR EQUAL TO
						Add(0x2289, 0x2288); // [BEST FIT] NEITHER A SUPERSET OF NOR EQUAL TO
						Add(0x228a, 0x228b); // [BEST FIT] SUBSET OF WITH NOT EQUAL TO
						Add(0x228b, 0x228a); // [BEST FIT] SUPERSET OF WITH NOT EQUAL TO
						Add(0x228f, 0x2290); // SQUARE IMAGE OF
						Add(0x2290, 0x228f); // SQUARE ORIGINAL OF
						Add(0x2291, 0x2292); // SQUARE IMAGE OF OR EQUAL TO
						Add(0x2292, 0x2291); // SQUARE ORIGINAL OF OR EQUAL TO
						Add(0x2298, 0x29b8); // CIRCLED DIVISION SLASH
						Add(0x22a2, 0x22a3); // RIGHT TACK
						Add(0x22a3, 0x22a2); // LEFT TACK
						// These four turnstiles pair with 0x2ade, 0x2ae4, 0x2ae3 and 0x2ae5, whose
						// entries come much later and map back here. Note that 0x22a9 goes to
						// 0x2ae3 but 0x22a8 goes to 0x2ae4, so the order of the targets does not
						// follow the order of the keys.
						Add(0x22a6, 0x2ade); // ASSERTION
						Add(0x22a8, 0x2ae4); // TRUE
						Add(0x22a9, 0x2ae3); // FORCES
						Add(0x22ab, 0x2ae5); // DOUBLE VERTICAL BAR DOUBLE RIGHT TURNSTILE
						Add(0x22b0, 0x22b1); // PRECEDES UNDER RELATION
						Add(0x22b1, 0x22b0); // SUCCEEDS UNDER RELATION
						Add(0x22b2, 0x22b3); // NORMAL SUBGROUP OF
						Add(0x22b3, 0x22b2); // CONTAINS AS NORMAL SUBGROUP
						Add(0x22b4, 0x22b5); // [BEST FIT] NORMAL SUBGROUP OF OR EQUAL TO
						Add(0x22b5, 0x22b4); // CONTAINS AS NORMAL SUBGROUP OR EQUAL TO
						Add(0x22b6, 0x22b7); // ORIGINAL OF
						Add(0x22b7, 0x22b6); // IMAGE OF
						Add(0x22c9, 0x22ca); // LEFT NORMAL FACTOR SEMIDIRECT PRODUCT
						Add(0x22ca, 0x22c9); // RIGHT NORMAL FACTOR SEMIDIRECT PRODUCT
						Add(0x22cb, 0x22cc); // LEFT SEMIDIRECT PRODUCT
						Add(0x22cc, 0x22cb); // RIGHT SEMIDIRECT PRODUCT
						Add(0x22cd, 0x2243); // REVERSED TILDE EQUALS
						Add(0x22d0, 0x22d1); // DOUBLE SUBSET
						Add(0x22d1, 0x22d0); // DOUBLE SUPERSET
						Add(0x22d6, 0x22d7); // LESS-THAN WITH DOT
						Add(0x22d7, 0x22d6); // GREATER-THAN WITH DOT
						Add(0x22d8, 0x22d9); // VERY MUCH LESS-THAN
						Add(0x22d9, 0x22d8); // VERY MUCH GREATER-THAN
						Add(0x22da, 0x22db); // LESS-THAN EQUAL TO OR GREATER-THAN
						Add(0x22db, 0x22da); // GREATER-THAN EQUAL TO OR LESS-THAN
						Add(0x22dc, 0x22dd); // EQUAL TO OR LESS-THAN
						Add(0x22dd, 0x22dc); // EQUAL TO OR GREATER-THAN
						Add(0x22de, 0x22df); // EQUAL TO OR PRECEDES
						Add(0x22df, 0x22de); // EQUAL TO OR SUCCEEDS
						Add(0x22e0, 0x22e1); // DOES NOT PRECEDE OR EQUAL
						Add(0x22e1, 0x22e0); // DOES NOT SUCCEED OR EQUAL
						Add(0x22e2, 0x22e3); // NOT SQUARE IMAGE OF OR EQUAL TO
						Add(0x22e3, 0x22e2); // NOT SQUARE ORIGINAL OF OR EQUAL TO
						Add(0x22e4, 0x22e5); // SQUARE IMAGE OF OR NOT EQUAL TO
						Add(0x22e5, 0x22e4); // SQUARE ORIGINAL OF OR NOT EQUAL TO
						Add(0x22e6, 0x22e7); // [BEST FIT] LESS-THAN BUT NOT EQUIVALENT TO
						Add(0x22e7, 0x22e6); // [BEST FIT] GREATER-THAN BUT NOT EQUIVALENT TO
						Add(0x22e8, 0x22e9); // [BEST FIT] PRECEDES BUT NOT EQUIVALENT TO
						Add(0x22e9, 0x22e8); // [BEST FIT] SUCCEEDS BUT NOT EQUIVALENT TO
						Add(0x22ea, 0x22eb); // NOT NORMAL SUBGROUP OF
						Add(0x22eb, 0x22ea); // DOES NOT CONTAIN AS NORMAL SUBGROUP
						Add(0x22ec, 0x22ed); // NOT NORMAL SUBGROUP OF OR EQUAL TO
						Add(0x22ed, 0x22ec); // DOES NOT CONTAIN AS NORMAL SUBGROUP OR EQUAL
						Add(0x22f0, 0x22f1); // UP RIGHT DIAGONAL ELLIPSIS
						Add(0x22f1, 0x22f0); // DOWN RIGHT DIAGONAL ELLIPSIS
						Add(0x22f2, 0x22fa); // ELEMENT OF WITH LONG HORIZONTAL STROKE
						Add(0x22f3, 0x22fb); // ELEMENT OF WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
						Add(0x22f4, 0x22fc); // SMALL ELEMENT OF WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
						Add(0x22f6, 0x22fd); // ELEMENT OF WITH OVERBAR
						Add(0x22f7, 0x22fe); // SMALL ELEMENT OF WITH OVERBAR
						Add(0x22fa, 0x22f2); // CONTAINS WITH LONG HORIZONTAL STROKE
						Add(0x22fb, 0x22f3); // CONTAINS WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
						Add(0x22fc, 0x22f4); // SMALL CONTAINS WITH VERTICAL BAR AT END OF HORIZONTAL STROKE
						Add(0x22fd, 0x22f6); // CONTAINS WITH OVERBAR
						Add(0x22fe, 0x22f7); // SMALL CONTAINS WITH OVERBAR
						Add(0x2308, 0x2309); // LEFT CEILING
						Add(0x2309, 0x2308); // RIGHT CEILING
						Add(0x230a, 0x230b); // LEFT FLOOR
						Add(0x230b, 0x230a); // RIGHT FLOOR
						Add(0x2329, 0x232a); // LEFT-POINTING ANGLE BRACKET
						Add(0x232a, 0x2329); // RIGHT-POINTING ANGLE BRACKET
						Add(0x2768, 0x2769); // MEDIUM LEFT PARENTHESIS ORNAMENT
						Add(0x2769, 0x2768); // MEDIUM RIGHT PARENTHESIS ORNAMENT
						Add(0x276a, 0x276b); // MEDIUM FLATTENED LEFT PARENTHESIS ORNAMENT
						Add(0x276b, 0x276a); // MEDIUM FLATTENED RIGHT PARENTHESIS ORNAMENT
						Add(0x276c, 0x276d); // MEDIUM LEFT-POINTING ANGLE BRACKET ORNAMENT
						Add(0x276d, 0x276c); // MEDIUM RIGHT-POINTING ANGLE BRACKET ORNAMENT
						Add(0x276e, 0x276f); // HEAVY LEFT-POINTING ANGLE QUOTATION MARK ORNAMENT
						Add(0x276f, 0x276e); // HEAVY RIGHT-POINTING ANGLE QUOTATION MARK ORNAMENT
						Add(0x2770, 0x2771); // HEAVY LEFT-POINTING ANGLE BRACKET ORNAMENT
						Add(0x2771, 0x2770); // HEAVY RIGHT-POINTING ANGLE BRACKET ORNAMENT
						Add(0x2772, 0x2773); // LIGHT LEFT TORTOISE SHELL BRACKET ORNAMENT
						Add(0x2773, 0x2772); // LIGHT RIGHT TORTOISE SHELL BRACKET ORNAMENT
						Add(0x2774, 0x2775); // MEDIUM LEFT CURLY BRACKET ORNAMENT
						Add(0x2775, 0x2774); // MEDIUM RIGHT CURLY BRACKET ORNAMENT
						Add(0x27c3, 0x27c4); // OPEN SUBSET
						Add(0x27c4, 0x27c3); // OPEN SUPERSET
						Add(0x27c5, 0x27c6); // LEFT S-SHAPED BAG DELIMITER
						Add(0x27c6, 0x27c5); // RIGHT S-SHAPED BAG DELIMITER
						Add(0x27c8, 0x27c9); // REVERSE SOLIDUS PRECEDING SUBSET
						Add(0x27c9, 0x27c8); // SUPERSET PRECEDING SOLIDUS
						Add(0x27d5, 0x27d6); // LEFT OUTER JOIN
						Add(0x27d6, 0x27d5); // RIGHT OUTER JOIN
						Add(0x27dd, 0x27de); // LONG RIGHT TACK
						Add(0x27de, 0x27dd); // LONG LEFT TACK
						Add(0x27e2, 0x27e3); // WHITE CONCAVE-SIDED DIAMOND WITH LEFTWARDS TICK
						Add(0x27e3, 0x27e2); // WHITE CONCAVE-SIDED DIAMOND WITH RIGHTWARDS TICK
						Add(0x27e4, 0x27e5); // WHITE SQUARE WITH LEFTWARDS TICK
						Add(0x27e5, 0x27e4); // WHITE SQUARE WITH RIGHTWARDS TICK
						Add(0x27e6, 0x27e7); // MATHEMATICAL LEFT WHITE SQUARE BRACKET
						Add(0x27e7, 0x27e6); // MATHEMATICAL RIGHT WHITE SQUARE BRACKET
						Add(0x27e8, 0x27e9); // MATHEMATICAL LEFT ANGLE BRACKET
						Add(0x27e9, 0x27e8); // MATHEMATICAL RIGHT ANGLE BRACKET
						Add(0x27ea, 0x27eb); // MATHEMATICAL LEFT DOUBLE ANGLE BRACKET
						Add(0x27eb, 0x27ea); // MATHEMATICAL RIGHT DOUBLE ANGLE BRACKET
						Add(0x27ec, 0x27ed); // MATHEMATICAL LEFT WHITE TORTOISE SHELL BRACKET
						Add(0x27ed, 0x27ec); // MATHEMATICAL RIGHT WHITE TORTOISE SHELL BRACKET
						Add(0x27ee, 0x27ef); // MATHEMATICAL LEFT FLATTENED PARENTHESIS
						Add(0x27ef, 0x27ee); // MATHEMATICAL RIGHT FLATTENED PARENTHESIS
						Add(0x2983, 0x2984); // LEFT WHITE CURLY BRACKET
						Add(0x2984, 0x2983); // RIGHT WHITE CURLY BRACKET
						Add(0x2985, 0x2986); // LEFT WHITE PARENTHESIS
						Add(0x2986, 0x2985); // RIGHT WHITE PARENTHESIS
						Add(0x2987, 0x2988); // Z NOTATION LEFT IMAGE BRACKET
						Add(0x2988, 0x2987); // Z NOTATION RIGHT IMAGE BRACKET
						Add(0x2989, 0x298a); // Z NOTATION LEFT BINDING BRACKET
						Add(0x298a, 0x2989); // Z NOTATION RIGHT BINDING BRACKET
						Add(0x298b, 0x298c); // LEFT SQUARE BRACKET WITH UNDERBAR
						Add(0x298c, 0x298b); // RIGHT SQUARE BRACKET WITH UNDERBAR
						// The tick brackets pair crosswise rather than with their neighbour.
						// 0x298d (tick in top corner) goes to 0x2990, and 0x298e goes to 0x298f.
						// Their reverse entries follow the same crossing.
						Add(0x298d, 0x2990); // LEFT SQUARE BRACKET WITH TICK IN TOP CORNER
						Add(0x298e, 0x298f); // RIGHT SQUARE BRACKET WITH TICK IN BOTTOM CORNER
						Add(0x298f, 0x298e); // LEFT SQUARE BRACKET WITH TICK IN BOTTOM CORNER
						Add(0x2990, 0x298d); // RIGHT SQUARE BRACKET WITH TICK IN TOP CORNER
						Add(0x2991, 0x2992); // LEFT ANGLE BRACKET WITH DOT
						Add(0x2992, 0x2991); // RIGHT ANGLE BRACKET WITH DOT
						Add(0x2993, 0x2994); // LEFT ARC LESS-THAN BRACKET
						Add(0x2994, 0x2993); // RIGHT ARC GREATER-THAN BRACKET
						Add(0x2995, 0x2996); // DOUBLE LEFT ARC GREATER-THAN BRACKET
						Add(0x2996, 0x2995); // DOUBLE RIGHT ARC LESS-THAN BRACKET
						Add(0x2997, 0x2998); // LEFT BLACK TORTOISE SHELL BRACKET
						Add(0x2998, 0x2997); // RIGHT BLACK TORTOISE SHELL BRACKET
						Add(0x29b8, 0x2298); // CIRCLED REVERSE SOLIDUS
						Add(0x29c0, 0x29c1); // CIRCLED LESS-THAN
						Add(0x29c1, 0x29c0); // CIRCLED GREATER-THAN
						Add(0x29c4, 0x29c5); // SQUARED RISING DIAGONAL SLASH
						Add(0x29c5, 0x29c4); // SQUARED FALLING DIAGONAL SLASH
						Add(0x29cf, 0x29d0); // LEFT TRIANGLE BESIDE VERTICAL BAR
						Add(0x29d0, 0x29cf); // VERTICAL BAR BESIDE RIGHT TRIANGLE
						Add(0x29d1, 0x29d2); // BOWTIE WITH LEFT HALF BLACK
						Add(0x29d2, 0x29d1); // BOWTIE WITH RIGHT HALF BLACK
						Add(0x29d4, 0x29d5); // TIMES WITH LEFT HALF BLACK
						Add(0x29d5, 0x29d4); // TIMES WITH RIGHT HALF BLACK
						Add(0x29d8, 0x29d9); // LEFT WIGGLY FENCE
						Add(0x29d9, 0x29d8); // RIGHT WIGGLY FENCE
						Add(0x29da, 0x29db); // LEFT DOUBLE WIGGLY FENCE
						Add(0x29db, 0x29da); // RIGHT DOUBLE WIGGLY FENCE
						Add(0x29f5, 0x2215); // REVERSE SOLIDUS OPERATOR
						Add(0x29f8, 0x29f9); // BIG SOLIDUS
						Add(0x29f9, 0x29f8); // BIG REVERSE SOLIDUS
						Add(0x29fc, 0x29fd); // LEFT-POINTING CURVED ANGLE BRACKET
						Add(0x29fd, 0x29fc); // RIGHT-POINTING CURVED ANGLE BRACKET
						Add(0x2a2b, 0x2a2c); // MINUS SIGN WITH FALLING DOTS
						Add(0x2a2c, 0x2a2b); // MINUS SIGN WITH RISING DOTS
						Add(0x2a2d, 0x2a2e); // PLUS SIGN IN LEFT HALF CIRCLE
						Add(0x2a2e, 0x2a2d); // PLUS SIGN IN RIGHT HALF CIRCLE
						Add(0x2a34, 0x2a35); // MULTIPLICATION SIGN IN LEFT HALF CIRCLE
						Add(0x2a35, 0x2a34); // MULTIPLICATION SIGN IN RIGHT HALF CIRCLE
						Add(0x2a3c, 0x2a3d); // INTERIOR PRODUCT
						Add(0x2a3d, 0x2a3c); // RIGHTHAND INTERIOR PRODUCT
						Add(0x2a64, 0x2a65); // Z NOTATION DOMAIN ANTIRESTRICTION
						Add(0x2a65, 0x2a64); // Z NOTATION RANGE ANTIRESTRICTION
						Add(0x2a79, 0x2a7a); // LESS-THAN WITH CIRCLE INSIDE
						Add(0x2a7a, 0x2a79); // GREATER-THAN WITH CIRCLE INSIDE
						Add(0x2a7d, 0x2a7e); // LESS-THAN OR SLANTED EQUAL TO
						Add(0x2a7e, 0x2a7d); // GREATER-THAN OR SLANTED EQUAL TO
						Add(0x2a7f, 0x2a80); // LESS-THAN OR SLANTED EQUAL TO WITH DOT INSIDE
						Add(0x2a80, 0x2a7f); // GREATER-THAN OR SLANTED EQUAL TO WITH DOT INSIDE
						Add(0x2a81, 0x2a82); // LESS-THAN OR SLANTED EQUAL TO WITH DOT ABOVE
						Add(0x2a82, 0x2a81); // GREATER-THAN OR SLANTED EQUAL TO WITH DOT ABOVE
						Add(0x2a83, 0x2a84); // LESS-THAN OR SLANTED EQUAL TO WITH DOT ABOVE RIGHT
						Add(0x2a84, 0x2a83); // GREATER-THAN OR SLANTED EQUAL TO WITH DOT ABOVE LEFT
						Add(0x2a8b, 0x2a8c); // [BEST FIT] LESS-THAN ABOVE DOUBLE-LINE EQUAL ABOVE GREATER-THAN
						Add(0x2a8c, 0x2a8b); // [BEST FIT] GREATER-THAN ABOVE DOUBLE-LINE EQUAL ABOVE LESS-THAN
						Add(0x2a91, 0x2a92); // [BEST FIT] LESS-THAN ABOVE GREATER-THAN ABOVE DOUBLE-LINE EQUAL
						Add(0x2a92, 0x2a91); // [BEST FIT] GREATER-THAN ABOVE LESS-THAN ABOVE DOUBLE-LINE EQUAL
						Add(0x2a93, 0x2a94); // [BEST FIT] LESS-THAN ABOVE SLANTED EQUAL ABOVE GREATER-THAN ABOVE SLANTED EQUAL
						Add(0x2a94, 0x2a93); // [BEST FIT] GREATER-THAN ABOVE SLANTED EQUAL ABOVE LESS-THAN ABOVE SLANTED EQUAL
						Add(0x2a95, 0x2a96); // SLANTED EQUAL TO OR LESS-THAN
						Add(0x2a96, 0x2a95); // SLANTED EQUAL TO OR GREATER-THAN
						Add(0x2a97, 0x2a98); // SLANTED EQUAL TO OR LESS-THAN WITH DOT INSIDE
						Add(0x2a98, 0x2a97); // SLANTED EQUAL TO OR GREATER-THAN WITH DOT INSIDE
						Add(0x2a99, 0x2a9a); // DOUBLE-LINE EQUAL TO OR LESS-THAN
						Add(0x2a9a, 0x2a99); // DOUBLE-LINE EQUAL TO OR GREATER-THAN
						Add(0x2a9b, 0x2a9c); // DOUBLE-LINE SLANTED EQUAL TO OR LESS-THAN
						Add(0x2a9c, 0x2a9b); // DOUBLE-LINE SLANTED EQUAL TO OR GREATER-THAN
						Add(0x2aa1, 0x2aa2); // DOUBLE NESTED LESS-THAN
						Add(0x2aa2, 0x2aa1); // DOUBLE NESTED GREATER-THAN
						Add(0x2aa6, 0x2aa7); // LESS-THAN CLOSED BY CURVE
						Add(0x2aa7, 0x2aa6); // GREATER-THAN CLOSED BY CURVE
						Add(0x2aa8, 0x2aa9); // LESS-THAN CLOSED BY CURVE ABOVE SLANTED EQUAL
						Add(0x2aa9, 0x2aa8); // GREATER-THAN CLOSED BY CURVE ABOVE SLANTED EQUAL
						Add(0x2aaa, 0x2aab); // SMALLER THAN
						Add(0x2aab, 0x2aaa); // LARGER THAN
						Add(0x2aac, 0x2aad); // SMALLER THAN OR EQUAL TO
						Add(0x2aad, 0x2aac); // LARGER THAN OR EQUAL TO
						Add(0x2aaf, 0x2ab0); // PRECEDES ABOVE SINGLE-LINE EQUALS SIGN
						Add(0x2ab0, 0x2aaf); // SUCCEEDS ABOVE SINGLE-LINE EQUALS SIGN
						Add(0x2ab3, 0x2ab4); // PRECEDES ABOVE EQUALS SIGN
						Add(0x2ab4, 0x2ab3); // SUCCEEDS ABOVE EQUALS SIGN
						Add(0x2abb, 0x2abc); // DOUBLE NESTED LESS-THAN WITH UNDERBAR
						Add(0x2abc, 0x2abb); // DOUBLE NESTED GREATER-THAN WITH UNDERBAR
						Add(0x2abd, 0x2abe); // SUBSET WITH DOT
						Add(0x2abe, 0x2abd); // SUPERSET WITH DOT
						Add(0x2abf, 0x2ac0); // SUBSET WITH PLUS SIGN BELOW
						Add(0x2ac0, 0x2abf); // SUPERSET WITH PLUS SIGN BELOW
						Add(0x2ac1, 0x2ac2); // SUBSET WITH MULTIPLICATION SIGN BELOW
						Add(0x2ac2, 0x2ac1); // SUPERSET WITH MULTIPLICATION SIGN BELOW
						Add(0x2ac3, 0x2ac4); // SUBSET OF OR EQUAL TO WITH DOT ABOVE
						Add(0x2ac4, 0x2ac3); // SUPERSET OF OR EQUAL TO WITH DOT ABOVE
						Add(0x2ac5, 0x2ac6); // SUBSET OF ABOVE EQUALS SIGN
						Add(0x2ac6, 0x2ac5); // SUPERSET OF ABOVE EQUALS SIGN
						Add(0x2acd, 0x2ace); // SQUARE LEFT OPEN BOX OPERATOR
						Add(0x2ace, 0x2acd); // SQUARE RIGHT OPEN BOX OPERATOR
						Add(0x2acf, 0x2ad0); // CLOSED SUBSET
						Add(0x2ad0, 0x2acf); // CLOSED SUPERSET
						Add(0x2ad1, 0x2ad2); // CLOSED SUBSET OR EQUAL TO
						Add(0x2ad2, 0x2ad1); // CLOSED SUPERSET OR EQUAL TO
						Add(0x2ad3, 0x2ad4); // SUBSET ABOVE SUPERSET
						Add(0x2ad4, 0x2ad3); // SUPERSET ABOVE SUBSET
						Add(0x2ad5, 0x2ad6); // SUBSET ABOVE SUBSET
						Add(0x2ad6, 0x2ad5); // SUPERSET ABOVE SUPERSET
						Add(0x2ade, 0x22a6); // SHORT LEFT TACK
						Add(0x2ae3, 0x22a9); // DOUBLE VERTICAL BAR LEFT TURNSTILE
						Add(0x2ae4, 0x22a8); // VERTICAL BAR DOUBLE RIGHT TURNSTILE
						Add(0x2ae5, 0x22ab); // DOUBLE VERTICAL BAR DOUBLE LEFT TURNSTILE
						Add(0x2aec, 0x2aed); // DOUBLE STROKE NOT SIGN
						Add(0x2aed, 0x2aec); // REVERSED DOUBLE STROKE NOT SIGN
						Add(0x2af7, 0x2af8); // TRIPLE NESTED LESS-THAN
						Add(0x2af8, 0x2af7); // TRIPLE NESTED GREATER-THAN
						Add(0x2af9, 0x2afa); // DOUBLE-LINE SLANTED LESS-THAN OR EQUAL TO
						Add(0x2afa, 0x2af9); // DOUBLE-LINE SLANTED GREATER-THAN OR EQUAL TO
						Add(0x2e02, 0x2e03); // LEFT SUBSTITUTION BRACKET
						Add(0x2e03, 0x2e02); // RIGHT SUBSTITUTION BRACKET
						Add(0x2e04, 0x2e05); // LEFT DOTTED SUBSTITUTION BRACKET
						Add(0x2e05, 0x2e04); // RIGHT DOTTED SUBSTITUTION BRACKET
						Add(0x2e09, 0x2e0a); // LEFT TRANSPOSITION BRACKET
						Add(0x2e0a, 0x2e09); // RIGHT TRANSPOSITION BRACKET
						Add(0x2e0c, 0x2e0d); // LEFT RAISED OMISSION BRACKET
						Add(0x2e0d, 0x2e0c); // RIGHT RAISED OMISSION BRACKET
						Add(0x2e1c, 0x2e1d); // LEFT LOW PARAPHRASE BRACKET
						Add(0x2e1d, 0x2e1c); // RIGHT LOW PARAPHRASE BRACKET
						Add(0x2e20, 0x2e21); // LEFT VERTICAL BAR WITH QUILL
						Add(0x2e21, 0x2e20); // RIGHT VERTICAL BAR WITH QUILL
						Add(0x2e22, 0x2e23); // TOP LEFT HALF BRACKET
						Add(0x2e23, 0x2e22); // TOP RIGHT HALF BRACKET
						Add(0x2e24, 0x2e25); // BOTTOM LEFT HALF BRACKET
						Add(0x2e25, 0x2e24); // BOTTOM RIGHT HALF BRACKET
						Add(0x2e26, 0x2e27); // LEFT SIDEWAYS U BRACKET
						Add(0x2e27, 0x2e26); // RIGHT SIDEWAYS U BRACKET
						Add(0x2e28, 0x2e29); // LEFT DOUBLE PARENTHESIS
						Add(0x2e29, 0x2e28); // RIGHT DOUBLE PARENTHESIS
						Add(0x3008, 0x3009); // LEFT ANGLE BRACKET
						Add(0x3009, 0x3008); // RIGHT ANGLE BRACKET
						Add(0x300a, 0x300b); // LEFT DOUBLE ANGLE BRACKET
						Add(0x300b, 0x300a); // RIGHT DOUBLE ANGLE BRACKET
						Add(0x300c, 0x300d); // LEFT CORNER BRACKET
						Add(0x300d, 0x300c); // RIGHT CORNER BRACKET
						Add(0x300e, 0x300f); // LEFT WHITE CORNER BRACKET
						Add(0x300f, 0x300e); // RIGHT WHITE CORNER BRACKET
						Add(0x3010, 0x3011); // LEFT BLACK LENTICULAR BRACKET
						Add(0x3011, 0x3010); // RIGHT BLACK LENTICULAR BRACKET
						Add(0x3014, 0x3015); // LEFT TORTOISE SHELL BRACKET
						Add(0x3015, 0x3014); // RIGHT TORTOISE SHELL BRACKET
						Add(0x3016, 0x3017); // LEFT WHITE LENTICULAR BRACKET
						Add(0x3017, 0x3016); // RIGHT WHITE LENTICULAR BRACKET
						Add(0x3018, 0x3019); // LEFT WHITE TORTOISE SHELL BRACKET
						Add(0x3019, 0x3018); // RIGHT WHITE TORTOISE SHELL BRACKET
						Add(0x301a, 0x301b); // LEFT WHITE SQUARE BRACKET
						Add(0x301b, 0x301a); // RIGHT WHITE SQUARE BRACKET
						Add(0xfe59, 0xfe5a); // SMALL LEFT PARENTHESIS
						Add(0xfe5a, 0xfe59); // SMALL RIGHT PARENTHESIS
						Add(0xfe5b, 0xfe5c); // SMALL LEFT CURLY BRACKET
						Add(0xfe5c, 0xfe5b); // SMALL RIGHT CURLY BRACKET
						Add(0xfe5d, 0xfe5e); // SMALL LEFT TORTOISE SHELL BRACKET
						Add(0xfe5e, 0xfe5d); // SMALL RIGHT TORTOISE SHELL BRACKET
						Add(0xfe64, 0xfe65); // SMALL LESS-THAN SIGN
						Add(0xfe65, 0xfe64); // SMALL GREATER-THAN SIGN
						Add(0xff08, 0xff09); // FULLWIDTH LEFT PARENTHESIS
						Add(0xff09, 0xff08); // FULLWIDTH RIGHT PARENTHESIS
						Add(0xff1c, 0xff1e); // FULLWIDTH LESS-THAN SIGN
						Add(0xff1e, 0xff1c); // FULLWIDTH GREATER-THAN SIGN
						Add(0xff3b, 0xff3d); // FULLWIDTH LEFT SQUARE BRACKET
						Add(0xff3d, 0xff3b); // FULLWIDTH RIGHT SQUARE BRACKET
						Add(0xff5b, 0xff5d); // FULLWIDTH LEFT CURLY BRACKET
						Add(0xff5d, 0xff5b); // FULLWIDTH RIGHT CURLY BRACKET
						Add(0xff5f, 0xff60); // FULLWIDTH LEFT WHITE PARENTHESIS
						Add(0xff60, 0xff5f); // FULLWIDTH RIGHT WHITE PARENTHESIS
						Add(0xff62, 0xff63); // HALFWIDTH LEFT CORNER BRACKET
						Add(0xff63, 0xff62); // HALFWIDTH RIGHT CORNER BRACKET
				}

				#endregion

				#region Implementation

				/// <summary>
				/// Returns the mirrored counterpart of ch when the table lists one, otherwise ch
				/// itself. For example, '(' returns ')' and '&lt;' returns '&gt;'.
				/// </summary>
				public char GetMirror(char ch)
				{
						// This value holds meaning only when TryGet returns true. It is read only
						// on that path.
						int value;
						// ch widens to int implicitly to match the key type, so a lookup for '['
						// searches for key 0x5b.
						if (TryGet(ch, out value))
								return (char)value;

						// Any character without an entry comes back unchanged. For example, 'a'
						// returns 'a'. No key lies in the surrogate range, so a surrogate half is
						// never changed. A character above 0xFFFF cannot be passed as a single
						// char, so this method never mirrors it.
						return ch;
				}

				#endregion

				#region Properties

				/// <summary>
				/// The shared map. It is created on the first read and the same object is returned
				/// on later reads.
				/// </summary>
				public static Nevron.Nov.Internal.BidiMirrorMap Instance
				{
						get
						{
								// The table is built only on the first read, so code that never
								// mirrors text never pays for the 362 Add calls.
								if (s_Instance == null)
										s_Instance = new Nevron.Nov.Internal.BidiMirrorMap();

								return s_Instance;
						}
				}

				#endregion
		}
}
