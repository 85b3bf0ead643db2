#!/usr/bin/env bash
# Starts the site with start.sh on a free port, puts rows in with sqlite3's .import and requests its pages.
# The site's database is moved aside while the tests run on an empty one, and put back afterwards.
cd "$(dirname "$0")/.."
db=src/App_Data/BookStore.db
[ -f $db ] && mv $db $db.kept
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
PORT=$port setsid ./start.sh > /tmp/bookstore-test.log 2>&1 &
site=$!
finish() { kill -- -$site; rm -f $db; [ -f $db.kept ] && mv $db.kept $db; }
trap finish EXIT
for i in $(seq 180); do curl -sf -o /dev/null http://127.0.0.1:$port/ && break; sleep 1; done

# load TABLE LINE...: imports the CSV lines into TABLE; an empty field becomes NULL.
load() {
    local csv=$(mktemp)
    printf '%s\n' "${@:2}" > $csv
    sqlite3 $db ".import --csv $csv $1" "UPDATE [$1] SET $(sqlite3 $db "SELECT group_concat('[' || name || '] = NULLIF([' || name || '], '''')', ', ') FROM pragma_table_info('$1')")"
    rm $csv
}
# Books: BookID,BookName,DateRelease,Price,Description,Img,Status,NewArrival,BestSeller,Authors_AuthorID,Categories_CategoryID,OrderDetail_OrderDetailID
load Authors '1,Frank Herbert,1,'
load Categories '1,Novels,1' '2,Poetry,0' '3,Hidden,'
load Books '1,Dune,2020-01-02 00:00:00,9.5,A desert planet,dune.jpg,1,1,1,1,1,' '2,Emma,,7.25,,,1,0,,,1,' \
    '3,Gone,,5,,,0,1,1,,2,' '4,Odes,,3,,,,,,,2,' '5,Iliad,,4,,,1,,0,,2,'

passed=0 failed=0
# check NAME COMMAND...: counts the test as passed when the command succeeds.
check() {
    if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
# page PATH [COOKIE_JAR]: the page's body, then its status code and redirect URL on the last line.
page() { curl -s -m 60 -b "${2:-/dev/null}" -c "${2:-/dev/null}" -w '\n%{http_code} %{redirect_url}' http://127.0.0.1:$port$1; }
# books PAGE: the ids of the books that the page links to their detail, in order, each followed by a space.
books() { grep -o 'DetailProduct/[0-9]*"' <<< "$1" | tr -dc '0-9\n' | tr '\n' ' '; }
has() { grep -q -- "$2" <<< "$1"; }
ok() { has "$1" "^200 $"; }

home=$(page /)
check "home lists the active books" [ "$(books "$home")" = "1 2 5 " ]
check "home links a book to its detail and to AddToCart" has "$home" 'href="/Home/DetailProduct/1">Dune</a> 9.5 <a href="/Home/AddToCart/1"'
check "home lists only the active categories" eval 'has "$home" "ListBooksByCategory/1\">Novels" && ! has "$home" Poetry && ! has "$home" Hidden'

check "new arrivals keep active new books" [ "$(books "$(page /Home/NewArrivals)")" = "1 " ]
check "best sellers need Status and BestSeller true, null counts as false" [ "$(books "$(page /Home/BestSeller)")" = "1 " ]
check "a category's page keeps that category's books" [ "$(books "$(page /Home/ListBooksByCategory/1)")" = "1 2 " ]
unknown=$(page /Home/ListBooksByCategory/99)
check "an unknown category renders an empty list" eval 'ok "$unknown" && [ -z "$(books "$unknown")" ] && has "$unknown" Novels'

detail=$(page /Home/DetailProduct/1)
check "the detail page shows the book" eval 'ok "$detail" && has "$detail" "<h1>Dune</h1>" && has "$detail" "src=\"dune.jpg\"" &&
    has "$detail" "Price: 9.5" && has "$detail" "Category: Novels" && has "$detail" "Author: Frank Herbert" &&
    has "$detail" "A desert planet" && has "$detail" "AddToCart/1"'
missing=$(page /Home/DetailProduct/99)
check "the detail page for an unknown id says so" eval 'ok "$missing" && has "$missing" "no such book"'

jar=$(mktemp) other=$(mktemp)
check "add to cart sends the visitor home" has "$(page /Home/AddToCart/1 $jar)" "^302 http://127.0.0.1:$port/$"
page /Home/AddToCart/99 $jar > /dev/null
page /Home/AddToCart/1 $jar > /dev/null
page /Home/AddToCart/2 $jar > /dev/null
page /Home/AddToCart/5 $other > /dev/null
cart=$(page /Home/ShoppingCart $jar)
check "the cart keeps duplicates and leaves out an id with no book" eval 'ok "$cart" && [ "$(books "$cart")" = "1 1 2 " ] && has "$cart" "Home/PayMethod"'
check "two sessions keep separate carts" [ "$(books "$(page /Home/ShoppingCart $other)")" = "5 " ]
check "an empty cart renders" eval 'ok "$(page /Home/ShoppingCart)"'
rm $jar $other

check "pay method renders" ok "$(page /Home/PayMethod)"
check "order sends the visitor home" has "$(page /Home/OrderProduct/1)" "^302 http://127.0.0.1:$port/$"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
