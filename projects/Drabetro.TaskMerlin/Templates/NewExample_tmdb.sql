-- The example TaskMerlin database (Templates/NewExample_tmdb.dat): the empty database of
-- New_tmdb.sql with a few example items.
.read New_tmdb.sql

INSERT INTO I VALUES
	(6, 1, 100015, 1, 1, 5, 'Projects', 200000, 300000, NULL, 0),
	(7, 6, 100003, 1, 1, 0, 'Garden shed', 200002, 300003, NULL, 25),
	(8, 7, 100011, 0, 0, 0, 'Buy timber', 200003, 300004, NULL, 100),
	(9, 7, 100011, 0, 0, 1, 'Lay the base', 200001, 300003, date('now', 'localtime', '+7 days') || ' 00:00:00', 0),
	(10, 2, 100021, 0, 0, 0, 'Ideas for the summer', 200000, 300000, NULL, 0);
