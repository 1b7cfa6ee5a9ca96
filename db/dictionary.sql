-- Dictionary database (web.config vdbDictionaryDb): the captcha picks a random word from a random
-- column A-Z of spellList (WordDictionaryDAM; NULLs are skipped, at most 700 words a column).
-- Plain SQLite, run as `sqlite3 <file> < db/dictionary.sql`.
PRAGMA journal_mode = WAL;

CREATE TABLE spellList (
    A TEXT,
    B TEXT,
    C TEXT,
    D TEXT,
    E TEXT,
    F TEXT,
    G TEXT,
    H TEXT,
    I TEXT,
    J TEXT,
    K TEXT,
    L TEXT,
    M TEXT,
    N TEXT,
    O TEXT,
    P TEXT,
    Q TEXT,
    R TEXT,
    S TEXT,
    T TEXT,
    U TEXT,
    V TEXT,
    W TEXT,
    X TEXT,
    Y TEXT,
    Z TEXT
);

INSERT INTO spellList (A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z) VALUES
    ('apple', 'basket', 'candle', 'dinner', 'eagle', 'forest', 'garden', 'hammer', 'island', 'jacket', 'kettle', 'ladder', 'marble', 'needle', 'orange', 'pencil', 'quarter', 'rabbit', 'silver', 'ticket', 'umbrella', 'violin', 'window', 'xylophone', 'yellow', 'zebra'),
    ('anchor', 'bridge', 'castle', 'doctor', 'engine', 'flower', 'guitar', 'harbor', 'insect', 'jungle', 'kitten', 'lemon', 'meadow', 'nectar', 'orchid', 'pepper', 'quartz', 'ribbon', 'saddle', 'tiger', 'uniform', 'valley', 'winter', 'xenon', 'yogurt', 'zipper'),
    ('answer', 'butter', 'cotton', 'donkey', 'empire', 'father', 'ginger', 'honey', 'igloo', 'jelly', 'kingdom', 'lantern', 'mirror', 'napkin', 'oyster', 'pillow', 'quiet', 'river', 'spider', 'tomato', 'unicorn', 'velvet', 'wagon', 'xenolith', 'yonder', 'zigzag'),
    ('arrow', 'bottle', 'circle', 'dragon', 'effort', 'finger', 'golden', 'helmet', 'iron', 'jigsaw', 'kernel', 'library', 'monkey', 'nickel', 'ocean', 'planet', 'quilt', 'rocket', 'summer', 'tunnel', 'upper', 'vessel', 'walnut', 'xray', 'yarrow', 'zephyr'),
    ('autumn', 'branch', 'copper', 'desert', 'elbow', 'farmer', 'gravel', 'hollow', 'ivory', 'journal', 'keyboard', 'lizard', 'magnet', 'noodle', 'office', 'pocket', 'quiver', 'rubber', 'sunset', 'turtle', 'urban', 'village', 'wizard', 'xenial', 'yeoman', 'zinc'),
    ('avenue', 'breeze', 'cabin', 'driver', 'earth', 'falcon', 'grape', 'hunter', 'indigo', 'jasmine', 'kayak', 'locket', 'mitten', 'number', 'olive', 'puzzle', 'quota', 'raisin', 'sailor', 'timber', 'useful', 'vapor', 'wallet', 'xylem', 'yacht', 'zodiac'),
    ('animal', 'button', 'carpet', 'dollar', 'echo', 'feather', 'glider', 'harvest', 'infant', 'jogger', 'kiwi', 'lumber', 'market', 'nutmeg', 'onion', 'parrot', 'quest', 'radish', 'salmon', 'tablet', 'utmost', 'vanilla', 'whistle', NULL, 'yearly', 'zucchini'),
    ('artist', 'beacon', 'canvas', 'domino', 'ember', 'fabric', 'goblet', 'hazel', 'inkwell', 'juice', 'knight', 'lobster', 'melon', 'narrow', 'outlet', 'pebble', 'queen', 'ranger', 'shadow', 'teapot', 'usher', 'vendor', 'willow', NULL, 'yodel', 'zenith'),
    ('almond', 'blanket', 'cactus', 'dancer', 'editor', 'fiddle', 'gallery', 'hiking', 'iceberg', 'justice', 'koala', 'legend', 'mountain', 'nation', 'oval', 'pickle', 'quick', 'rattle', 'sheriff', 'thistle', 'update', 'venture', 'wrench', NULL, 'yeast', 'zealous'),
    ('attic', 'border', 'cereal', 'dimple', 'eleven', 'fossil', 'garlic', 'horizon', 'idea', 'jewel', 'kindle', 'lagoon', 'muffin', 'novel', 'oxygen', 'pirate', 'quince', 'reptile', 'shovel', 'thunder', 'ukulele', 'verse', 'warden', NULL, 'yield', 'zone'),
    ('acorn', 'bucket', 'clover', 'dolphin', 'estate', 'frost', 'gentle', 'hotel', 'imprint', 'junior', 'kitchen', 'linen', 'mustard', 'nugget', 'orbit', 'plum', 'quail', 'ripple', 'spruce', 'toast', 'umpire', 'viking', 'weaver', NULL, 'youth', 'zombie'),
    ('amber', 'barrel', 'cobalt', 'drum', 'enamel', 'furnace', 'geyser', 'humble', 'inlet', 'jumbo', 'keeper', 'lotus', 'marsh', 'nest', 'otter', 'poster', 'quarry', 'robin', 'stable', 'travel', 'unit', 'voyage', NULL, NULL, 'yarn', 'zest');
